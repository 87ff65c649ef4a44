/*
 * Implements one board's overclocking and monitoring hooks. It builds lookup lists that pair each
 * selectable value with the raw code the hardware takes, reads live values into cached fields,
 * writes new values, and reports which items the board supports. The constructor opens a config
 * file, fills the lists in parallel through buildTable, and then adjusts two Super I/O registers.
 * Most getters and setters first ask SystemInfor, where an empty string means unsupported, and
 * then call the SMBus, Super I/O, BIOS-data or CPU services. Voltages are held as integers where
 * 100000 is 1 V. Callers pass list positions between getVol, getVolDefault, IsWarningLevel,
 * getWarningLevel and setVol, so all of them depend on the list order built here.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Overrides the Mainboard hooks for this board. Fields such as vt, read_INI, sMB, CPU, pv3203
    /// and the m_ caches are not declared in this class, so they come from Mainboard or its bases.
    /// Every value this class caches in them is shared by getTemp, getVol and setVol across calls.
    /// </summary>
    class MS7B80_1 : Mainboard
    {
        /// <summary>
        /// The steps run in this order: open the config file, build every list through buildTable,
        /// clear one bit in two registers, then assign the register numbers and fan defaults held
        /// in inherited fields. getVol and setVol index the lists, so those must already exist when
        /// they are called.
        /// </summary>
        public MS7B80_1()
        {
            // The config file sits under MOTHERBOARD_VARIABLE.strWindir. getVol and setVol read
            // and write the keys Ring, CPU and GPU in its VOL section through this object. It is
            // created before the list builds, so anything in them that touches read_INI finds it
            // set.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For runs buildTable for indexes 0 through 31, because the upper bound 32 is
            // exclusive. Iterations may run on several threads at once and in no fixed order. The
            // constructor continues only after all of them have finished.
            Parallel.For(0, 32, i =>
            {
                // Each index is cast to Mainboard.SYSTEMINFOR only to give the log line a readable
                // name. buildTable itself receives the plain integer.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            #region Z370 Memory Mapping
            // This is a read-modify-write. Both registers are read first, so the mask below
            // changes one bit and the write-back keeps every other bit as it was.
            int nReg1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 93);
            int nReg2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 94);

            // 247 is binary 11110111. For example, a read of 0x0F becomes 0x07, and a read of 0xF7
            // stays 0xF7.
            nReg1 = nReg1 & 247;    //clear b3
            nReg2 = nReg2 & 247;    //clear b3

            // The writes use the same first argument and register numbers as the reads. If either
            // read is moved or dropped, the write-back would store a value that no longer reflects
            // the register.
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 93, nReg1);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 94, nReg2);
            #endregion Z370 Memory Mapping

            #region Z370 Address setting
            // getTemp case 93 passes this value to hw_GetnVolt to read the second CPU sensor.
            nCPUtemp2 = 0x92;
            #endregion Z370 Address setting

            #region SYS fan 1
            nSysFan1 = 0xc0;  /* (w) register array index           */
            nSysFan1_Bank = 0x1;  /* (w) register array bank            */
            nSysFan1_Speed = 0x01;  /* readback value                     */
            #endregion SYS fan 1

            nDefaultSysFan_1 = 0x00;  /* Default value of Sys FAN1 mode( SmartFan1 )*/
            nDefaultSysFanSpeed_1 = 0x3f;  /* Default value of Sys FAN1 Speed(63)*/
        }

        /// <summary>
        /// These are slave-address and port pairs that getVol and setVol pass to the SMBus
        /// service's ByteRead and ByteWrite. Several members share a number, for example VOL2_SLV,
        /// VOL3_SLV and REFVOL8_SLV, which C# allows. The code only casts members to int, so the
        /// sharing does not matter there. Converting a number back to a member name would not pick
        /// a definite one.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0x80,  /* VDDR/NB/GT (Port 689h 6A9h bit3)   */
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x20,  /* CPU Core/GT                        */
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,  /* System Agent/GT                    */
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2a,  /* VDDQ                               */
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,  /* DDR VTT                            */
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,  /* VCCIO                              */
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,  /* PCH(port 689h/6A9h bit-5 =1b), Sec       */
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,  /* PCH(port 689h/6A9h bit-5 =0b), Pri */
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,  /* PCH(port 689h/6A9h bit-5 =0b), Sec       */
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2a,  /* PCH(port 689h/6A9h bit-5 =1b), Pri */
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,  /* primary PCH(Port 680h/6A0h bit-3)  */
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2a,  /* SPD Quick Boot (Port 68Ah/6AAh bit1)   */
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,  /* read/write VCCIO (Port 68Ah/6AAh bit2) */
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,  /* read/write VCCSA  (Port 68Ah/6AAh bit3) */
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2a,  /* read/write VCCST (Port 68Ah/6AAh bit1) */
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, /* DDR Vref Sec     */
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        };

        /// <summary>
        /// Warning limits in the same integer units as the voltage lists, so Vol1_Upper 136000 is
        /// 1.36 V and VolOffset1_Upper 5000 is 0.05 V. FSB limits are compared directly against FSB
        /// list entries. For voltages, IsWarningLevel and getWarningLevel read only the _Upper
        /// members; for FSB they also read FSB_Lower.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 136000,
            Vol1_Lower = 0,
            Vol2_Upper = 121000,
            Vol2_Lower = 0,
            Vol3_Upper = 116000,
            Vol3_Lower = 0,
            Vol4_Upper = 131000,
            Vol4_Lower = 0,
            Vol5_Upper = 131000,
            Vol5_Lower = 0,
            Vol6_Upper = 146000,
            Vol6_Lower = 0,
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,
        };

        #region Override Function
        /// <summary>Get Tempature value
        /// Command :
        ///         81 - CPU temp
        ///         93 - CPU temp Sensor 2
        ///         82 - SYS temp 
        ///         83 - NB temp
        ///         84 - SYS temp 2 
        ///         85 - SYS temp 3
        ///         86 - SYS temp 4
        ///         87 - SYS temp 5
        ///         94 - CPU core temp
        ///         95 - CPU Tjmax      </summary>
        /// <return>integer integer of data type(success)</return>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Unknown Temp codes fall through the switch and return this 0. When bHWAction is
            // false, cases 81 to 87 skip the hardware and return whatever their cached m_ field
            // holds from an earlier read, which is 0 before any read. Cases 94 and 95 query the
            // CPU service on every call.
            int value = 0;

            switch (Temp)
            {
                case 81:
                    // The sensor is read only when the caller asks for hardware access and
                    // SystemInfor reports it. The result is stored in m_CPUTemp, so later calls
                    // with bHWAction false return it.
                    if (bHWAction && SystemInfor(81) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        // 0x00 and 0xff are treated as unusable readings. The fallback is
                        // getCPUCoreTempTjmax minus getCPUCoreTemp; for example, 100 and 45 give
                        // 55. That result is cached like a normal reading.
                        if (m_CPUTemp == 0x00 || m_CPUTemp == 0xff)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    value = m_CPUTemp;
                    break;
                case 93:
                    if (bHWAction && SystemInfor(93) != "")
                    {
                        // This follows the same rule as case 81, but it reads the value the
                        // constructor stored in nCPUtemp2 and caches into m_CPUTemp2.
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0x00 || m_CPUTemp2 == 0xff)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    value = m_CPUTemp2;
                    break;
                case 82:
                    if (bHWAction && SystemInfor(82) != "")
                    {
                        // This sensor is read through hw7_GetTemperature(0) rather than
                        // hw_GetnVolt. A reading of 255 or more is rejected and the previous
                        // m_SYSTemp is kept, so after a good 40, a read of 255 still returns 40.
                        value = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp = value < 255 ? value : m_SYSTemp;
                    }
                    value = m_SYSTemp;
                    break;
                case 83:
                    if (bHWAction && SystemInfor(83) != "")
                    {
                        // Cases 83 to 87 each pass an inherited value to hw_GetnVolt and use their
                        // own cache field with the same below-255 filter. A first reading of 255
                        // or more leaves the field at its earlier value.
                        value = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = value < 255 ? value : m_NBTemp;
                    }
                    value = m_NBTemp;
                    break;
                case 84:
                    if (bHWAction && SystemInfor(84) != "")
                    {
                        value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = value < 255 ? value : m_SYSTemp2;
                    }
                    value = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction && SystemInfor(85) != "")
                    {
                        value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                        m_SYSTemp3 = value < 255 ? value : m_SYSTemp3;
                    }
                    value = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction && SystemInfor(86) != "")
                    {
                        value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                        m_SYSTemp4 = value < 255 ? value : m_SYSTemp4;
                    }
                    value = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction && SystemInfor(87) != "")
                    {
                        value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = value < 255 ? value : m_SYSTemp5;
                    }
                    value = m_SYSTemp5;
                    break;
                case 94:
                    // Cases 94 and 95 ignore both bHWAction and SystemInfor, and nothing caches
                    // their results.
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return value;
        }


        /// <summary>Get Voltage value
        /// Command :
        ///         Ring  ratio set index - 3
        ///         CPU Vcore  - 6
        ///         GT Vcore   - 21
        ///         CPU VRef S - 7
        ///         PCH 1.05v  - 8 
        ///         PCH 0.75v  - 9 
        ///         VCCSA      - 10
        ///         DDR Vdimm  - 11
        ///         DDR Vref   - 17 
        ///         VDDQ Vref  - 18
        ///         DDR Vref 2 - 19
        ///         VCCIO Vref - 20
        ///         DDRVTT Ref - 22
        ///         PCH 0.96v  - 23
        ///         VCCSA Ref  - 24
        ///         VCCST Ref  - 25
        ///         VCCIO REF  - 26
        ///         Ring offset - 27
        ///         CPU GT Vcore offset - 28
        ///         CPU Vcore offset    - 29
        ///         CPU VRef S offset   - 30
        ///         GT Vcore offset     - 31
        ///         shadow of Offset Management Mode - 32
        ///         Hardware Monitor - 42
        ///         Hardware Monitor - 43
        ///         Hardware Monitor - 44
        ///         Hardware Monitor - 45
        ///         Hardware Monitor - 46
        ///         Hardware Monitor - 47
        ///         Hardware Monitor - 48</summary>
        /// <param name="pos1">index of paramerter tables</param>
        /// <return>integer value</return>
        public override float getVol(int Vol, ref int pos1,bool bHWAction = false)
        {
            // Every path ends with the division by 100000, so cached voltages in list units come
            // back in volts. For example, m_Vol6 at 120000 returns 1.2, and unknown Vol codes
            // return 0.
            float value = 0;
            string strValue = "";
            bool bSuccess = false;
            // pos1 is reset here. When no hardware read happens, because bHWAction is false or
            // SystemInfor is empty, the caller gets position 0, not the position of the cached
            // value. An SMBus lookup whose code is not in its list sets pos1 to -1 through
            // IndexOf.
            pos1 = 0;
            #region SMB Parameter
            // SMiB holds the byte returned by ByteRead. Convert.ToByte throws instead of
            // truncating if the read result does not fit 0 to 255.
            byte SMiB = 0;
            #endregion

            #region Overbuild and List
            int itmp;
            // show_list is only passed by ref to the BIOS-data lookups, and this method does not
            // read its contents afterward.
            List<String> show_list = new List<string>();
            #endregion

            switch (Vol)
            {
                case 3:
                    if (bHWAction && SystemInfor(3) != "") //Check Motherboard Support?
                    {
                        // A non-blank Ring value in the config file takes precedence over the
                        // BIOS. The BIOS Ring Ratio item is queried only when that value is empty
                        // or whitespace.
                        strValue = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strValue))
                        {
                            strValue = Class_MSIBIOSDataService.GetBIOS(ref show_list, "Ring Ratio", ref bSuccess);
                            if (bSuccess)
                            {
                                try
                                {
                                    // A StringToInt failure is caught and turned into -1, the same
                                    // as a failed BIOS lookup. The RingRatio lookup below then
                                    // runs with -1.
                                    value = (float)Class_LogMessage.StringToInt(strValue);
                                }
                                catch (Exception)
                                {
                                    value = -1;
                                }
                            }
                            else
                            {
                                value = -1;
                            }
                        }
                        else
                            value = Convert.ToInt16(strValue);
                        pos1 = vt.RingRatio.IndexOf(value);
                    }
                    // This case returns the position found in RingRatio, not the ratio itself.
                    // Without a hardware read it returns 0, from the reset above.
                    value = pos1;
                    break;
                case 6:	  //CPU Core Voltage 10mv/step.  CPU default Vcore => 1.05v, Vcore offset = 0
                    if (bHWAction && SystemInfor(6) != "") //Check Motherboard Support?
                    {
                        // setVol case 6 writes the CPU key as on. Once it is set, the BIOS setting
                        // is skipped and the level is taken from getVCoreOffset.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            strValue = Class_MSIBIOSDataService.GetBIOS(ref show_list, "CPU Core Voltage", ref bSuccess);
                            if (!bSuccess)
                                strValue = Class_MSIBIOSDataService.GetBIOSC(ref show_list, "CPU Core Voltage ", "Overclocking", ref bSuccess);
                            if (bSuccess)
                            {
                                try
                                {
                                    itmp = (int)Class_LogMessage.StringToInt(strValue);
                                    // A positive BIOS number is scaled by 100 into list units, so
                                    // 1250 becomes 125000, which is 1.25 V. Zero or a negative
                                    // number falls back to getVCoreOffset.
                                    m_Vol1 = (itmp > 0 ? itmp * 100 : getVCoreOffset());
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                        }
                        else //value set by this program, read back offset
                        {
                            m_Vol1 = getVCoreOffset();
                        }
                        // m_Vol1 need not be one of the Vol1 entries. The list is therefore
                        // ordered by GetVoltageDiscount against m_Vol1, the first element's index
                        // is taken, and m_Vol1 is then replaced by that entry. OrderBy followed by
                        // First throws InvalidOperationException on an empty Vol1.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    break;
                case 7:		//CPU VRef Select Voltage
                    if (bHWAction && SystemInfor(7) != "") //Check Motherboard Support?
                    {
                        // The pv3203 reading with argument 0x20 is multiplied by 100. setVol case
                        // 7 divides by 100 before writing, so the two are inverse. The result is
                        // replaced by the Vol2 entry that GetVoltageDiscount orders first.
                        m_Vol2 = pv3203.getVolReg(0x20) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    value = m_Vol2;
                    break;
                case 8:		//PCH 1.05w/Normal/Boot Select Voltage			//1.05V 10mv/ step.               // defalt => 1.05v, 0x06
                    if (bHWAction && SystemInfor(8) != "") //Check Motherboard Support?
                    {
                        // This is the SMBus read pattern: read the byte at the item's slave and
                        // port, fold 0x80 into 0x00, then find the code in Vol3ToSMBVal; the
                        // voltage sits at the same index in Vol3. There, code 0 is index 35 with
                        // 95000, and 0x81 is index 34 with 94000, so a read of 0x81 returns 0.94.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,(int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // 0x80 is not among the codes buildVolTable3 adds. Folding it to 0x00 lets
                        // it resolve to the base entry instead of failing the lookup.
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMiB);
                        // If the code is missing, IndexOf gives -1, m_Vol3 keeps its previous
                        // value, and -1 is returned in pos1.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case 9:		//PCH 0.75w/Normal/Boot Select Voltage			//default => 0.75v + 5 x 10mv = 0.8V;
                    if (bHWAction && SystemInfor(9) != "") //Check Motherboard Support?
                    {
                        // This uses the same pattern with the Vol4 lists. Code 0 is index 40 with
                        // 100000, and code 168 is index 0 with 60000.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    break;
                case 10:	//VCCSA voltage Core / SA Avg Select    15mv/step.  // turbo default => 1.2v; 0x04         
                    if (bHWAction && SystemInfor(10) != "") //Check Motherboard Support?
                    {
                        // In the Vol5 lists, code 0 is index 60 with 120000, and codes 1 to 30
                        // each add 1000, up to 150000 at index 90.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    break;
                case 11:	//DDR Memory Voltage					//Normal/boot Select Voltage 10mv/step   //Default => 1.2v; 0x06
                    if (bHWAction && SystemInfor(11) != "") //Check Motherboard Support?
                    {
                        // This is the DRAM voltage. Code 0 is index 60 with 120000 (1.2 V), and
                        // 0x64 is index 160 with 220000. setVol case 11 and buildRefVolTable2 call
                        // this case to learn the current position.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    break;
                case 17:	//DDR Vref Voltage                //0~0.62467*Vddr
                    if (bHWAction && SystemInfor(17) != "") //Check Motherboard Support?
                    {
                        // In the DDRRef lists, code 0 is index 126 with 250000. Codes 0x81 to 0xfe
                        // step down 1000 each, to 124000 at index 0.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case 18:    //VDDQ Vref Voltage
                    if (bHWAction && SystemInfor(18) != "") //Check Motherboard Support?
                    {
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The fold runs the other way here: 0x00 becomes 0x80. Code 0 is not in
                        // DDRRef2ToSMBVal, while 0x80 is the entry holding half the DRAM voltage.
                        if (SMiB == 0x00)
                            SMiB = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case 19:    //DDRVREF2
                    if (bHWAction && SystemInfor(19) != "") //Check Motherboard Support?
                    {
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (SMiB == 0x00)
                            SMiB = 0x80;
                        // Case 19 reads REFVOL3 but resolves the code through the DDRRef2 lists,
                        // the same lists case 18 uses, and caches the result in m_RefVol3.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                     value = m_RefVol3;
                     break;
                case 20:  
                    if (bHWAction && SystemInfor(20) != "") //Check Motherboard Support?
                    {
                        // The REFVOL4 code is resolved through DDRRef4, which has the same code
                        // layout as Vol4, with code 0 at index 40.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    value = m_RefVol4;
                     break;
                case 21: //GT Voltage
                    if (bHWAction && SystemInfor(21) != "") //Check Motherboard Support?
                    {
                        // This mirrors case 6, using the GPU config key, the CPU GT Voltage BIOS
                        // item, getGTOffset and the DDRRef5 list. Only this fallback lookup passes
                        // the extra "false" argument to GetBIOSC.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            strValue = Class_MSIBIOSDataService.GetBIOS(ref show_list, "CPU GT Voltage", ref bSuccess);
                            if (!bSuccess)
                                strValue = Class_MSIBIOSDataService.GetBIOSC(ref show_list, "CPU GT Voltage ", "Overclocking", ref bSuccess, "false");
                            if (bSuccess)
                            {
                                try
                                {
                                    itmp = (int)Class_LogMessage.StringToInt(strValue);
                                    m_RefVol5 = (itmp > 0 ? itmp * 100 : getGTOffset());
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }
                        }
                        else //value set by this program, read back offset
                        {
                            m_RefVol5 = getGTOffset();
                        }
                        // DDRRef5 has the same -1 first entry and the same 60000 to 152000 range
                        // as Vol1. The GetVoltageDiscount ordering and the range check therefore
                        // behave as in case 6.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                case 22:    //PCH 1.5 Ref Voltage
                    if (bHWAction && SystemInfor(22) != "") //Check Motherboard Support?
                    {
                        // The REFVOL6 code is resolved through DDRRef6, which has the Vol4 layout,
                        // with code 0 at index 40 and 100000.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case 23:    //PCH 0.96 Ref Voltage
                    if (bHWAction && SystemInfor(23) != "") //Check Motherboard Support?
                    {
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // 0x00 is folded to 0x80 because DDRRef7 holds only codes 0x80 to 0xa3.
                        // setVol writes 0x80 as 0, so a default written there reads back as 0,
                        // maps to 0x80, and lands on index 0 with 105000.
                        if (SMiB == 0x00)
                            SMiB = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                case 24: //VCCSA Boot Selcet 
                    if (bHWAction && SystemInfor(24) != "") //Check Motherboard Support?
                    {
                        // The REFVOL8 code is resolved through DDRRef8, which has the Vol4 layout.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    value = m_RefVol8;
                    break;
                case 25: //VCCST Boot Selcet 
                    if (bHWAction && SystemInfor(25) != "") //Check Motherboard Support?
                    {
                        // The REFVOL9 code is resolved through DDRRef9, which has the Vol3 layout,
                        // with code 0 at index 35 and 95000.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    value = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor(26) != "") //Check Motherboard Support?
                    {
                        // In the DDRRef10 lists, code 0 is index 10 with 330000, and 0x8a is index
                        // 0 with 320000.
                        SMiB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (SMiB == 0x80)
                            SMiB = 0x00;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMiB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    value = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction && SystemInfor(27) != "") //Check Motherboard Support?
                    {
                        // The offset cases pass getVolOffset an index that does not follow case
                        // order: 27→0, 28→2, 29→1, 30→3, 31→4 and 32→5. setVol uses the same
                        // mapping, so the two must be changed together.
                        m_VolOffset1 = getVolOffset(0);//0
                        // The offset lists hold multiples of 100 from 0 to 99000. This is an exact
                        // lookup, so a reading that is not such a multiple gives -1 in pos1, while
                        // m_VolOffset1 keeps the raw reading.
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor(28) != "") //Check Motherboard Support?
                    {
                        m_VolOffset2 = getVolOffset(2);//2
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor(29) != "") //Check Motherboard Support?
                    {
                        m_VolOffset3 = getVolOffset(1);//1
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor(30) != "") //Check Motherboard Support?
                    {
                        m_VolOffset4 = getVolOffset(3);//3
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor(31) != "") //Check Motherboard Support?
                    {
                        m_VolOffset5 = getVolOffset(4);//4
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor(32) != "") //Check Motherboard Support?
                    {
                        m_VolOffset6 = getVolOffset(5);//5
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;
                case 42:   //ADC RING
                    if (bHWAction && SystemInfor(42) != "") //Check Motherboard Support?
                    {
                        // This case reads once, with no retry loop. The reading is multiplied by
                        // 100 here and then divided by 100000 at the end, a net division by 1000,
                        // so a raw 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B); //ring                                  
                    }
                    value = m_HWVol1 * 100;
                    break;
                case 43:  //CPU CORE VREF (ADC2)
                    if (bHWAction && SystemInfor(43) != "") //Check Motherboard Support?
                    {
                        // The retry loop reads until the value is above zero or seven reads have
                        // been made, with itmp running 0 through 6. A value still at or below zero
                        // after the seventh read is kept as it is.
                        itmp = 0;
                        do
                        {
                            // The doubling happens before the zero test and the scaling, so a raw
                            // 600 returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (itmp > 5)
                            {
                                break;
                            }
                            itmp++;
                        }while(m_HWVol2<=0);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case 44: 	//CPU IO(ADC3 /* HI Nibble only */)
                    if (bHWAction && SystemInfor(44) != "") //Check Motherboard Support?
                    {
                        itmp = 0;
                        do
                        {
                            // Cases 44, 47 and 48 all read the same register number and differ
                            // only in which cache field they fill.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (itmp > 5)
                            {
                                break;
                            }
                            itmp++;
                        }while(m_HWVol3<=0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case 45:   //SA
                    if (bHWAction && SystemInfor(45) != "") //Check Motherboard Support?
                    {
                        itmp = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A); //sa  
                            if (itmp > 5)
                            {
                                break;
                            }
                            itmp++;
                        }while(m_HWVol4<=0);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case 46:   //VDDQ
                    if (bHWAction && SystemInfor(46) != "") //Check Motherboard Support?
                    {
                        itmp = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (itmp > 5)
                            {
                                break;
                            }
                            itmp++;
                        }while(m_HWVol5<=0);
                    }
                    value = m_HWVol5 * 100; 
                    break;
                case 47:	//1.5V                  
                    if (bHWAction && SystemInfor(47) != "") //Check Motherboard Support?
                    {
                        itmp = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (itmp > 5)
                            {
                                break;
                            }
                            itmp++;
                        }while(m_HWVol6<=0);
                    }
                    value = m_HWVol6 * 100;
                    break;
                case 48:	//0.96V                  
                    if (bHWAction && SystemInfor(48) != "") //Check Motherboard Support?
                    {
                        itmp = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (itmp > 5)
                            {
                                break;
                            }
                            itmp++;
                        }while(m_HWVol7<=0);
                    }
                    value = m_HWVol7 * 100;
                    break;
            }

            value = value / 100000;
            return value;
        }


        /// <summary>Get default voltage value
        ///  item - voltage type
        ///  Command :
        ///        0         - Graphic Ratio
        ///        3         - RingRatio
        ///        4         - CPU Ratio
        ///        6         - CPU Vcore
        ///        7         - VrefS
        ///        8         - PCH 1.05v
        ///        9         - PCH 0.75v
        ///        10        - VCCSA
        ///        11        - DRAM Voltage
        ///        17        - DDR Vref
        ///        18        - VDDQ VRef
        ///        19        - DDR VRef 2
        ///        20        - VCCIO
        ///        21        - GT Voltage
        ///        22        - DDRVTT Ref
        ///        23        - VCCPLL Ref    (PCH 0.96)
        ///        24        - VCCSA Ref
        ///        25        - VCCST Ref
        ///        26        - VCCIO Ref
        ///        27 ~ 32   - voltage offsets         </summary>
        /// <return>integer value</return>
        public override double getVolDefault(int Vol)
        {
            // Returns a list position, not a voltage, as a double. Codes without a case return -1,
            // as does case 0 when SystemInfor(1) is empty.
            double pos = -1;

            switch (Vol)
            {
                case 3:
                    // The ring-ratio default is simply the first RingRatio position.
                    pos = 0;
                    break;
                case 4:
                    int CPUMax = 0;
                    int CPUMin = 0;
                    // The CPU service fills both refs, but only the maximum non-turbo ratio is
                    // looked up. If Multiplier does not contain it, the result is -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CPUMax, ref CPUMin);
                    pos = vt.Multiplier.IndexOf(CPUMax);
                    break;
                case 0:
                    if (SystemInfor(1) != "")//HD Graphics
                    {
                        int tmp = 0;
                        // Reads a value from a fixed physical memory location through the comm
                        // service and returns its position in GPURatio, or -1 if it is absent.
                        // OR-ing into 0 just copies the value.
                        tmp |= Class_PELRAVELCommService.readMemory(0xfed15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(tmp));
                    }
                    break;
                case 6: //Vcore
                    long def = 120000; //1.2V
                    // buildVolTable1 puts -1 at index 0, so once Vol1 is built this test picks -1
                    // and the default position is 0. Without that entry, 120000 would sit at index
                    // 121, which is 1 + (120000 - 60000)/500. An empty Vol1 makes Vol1[0] throw.
                    if (vt.Vol1[0] < 0) // for H310 check
                        def = -1;
                    pos = vt.Vol1.IndexOf(def);
                    break;
                case 7: //Vref s
                    long def1 = 105000; //1.05V 
                    // Vol2 from buildVolTable2 starts at 60000, so the test fails and 105000 is
                    // searched. It sits at (105000 - 60000)/1000 = index 45.
                    if (vt.Vol2[0] < 0) // for H310 check
                        def1 = -1;
                    pos = vt.Vol2.IndexOf(def1);
                    break;
                case 8: //PCH 1.05v
                    // SMBus defaults are the position of code 0x00, the base entry. That gives
                    // Vol3 35, Vol4 40, Vol5 60 and Vol6 60, because each lists its down-step
                    // codes first.
                    pos = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case 9: //PCH 0.75v
                    pos = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case 10://VCCSA
                    pos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 11://DRAM
                    pos = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case 17://DDR Ref
                    // DDRRef has 126 down-step codes first, so code 0 and the 250000 base sit at
                    // index 126.
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 18://VDDQ Ref
                    // For these lists 0x80 is the base code, matching the 0x00-to-0x80 fold in
                    // getVol. In DDRRef2 it follows the down-steps, at index 96 when the first
                    // loop of buildRefVolTable2 wrote 96 entries.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 19://DDR Ref
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20:
                    // DDRRef4 has the Vol4 layout, so code 0 sits at index 40 with 100000.
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case 21://GT
                    long def4 = 100000; //1000mv 
                    // This is the same -1 test as case 6, applied to DDRRef5, which gives position
                    // 0 once buildRefVolTable5 has run.
                    if (vt.DDRRef5[0] < 0) // for H310 check
                        def4 = -1;
                    pos = vt.DDRRef5.IndexOf(def4);
                    break;
                case 22://DDRVTT Ref
                    // Code 0 is at index 40 in DDRRef6 and DDRRef8, and at 35 in DDRRef9. In
                    // DDRRef7, 0x80 is index 0. In DDRRef10, code 0 is index 10.
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case 23://VCCPLL(PCH 0.96)
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24://VCCSA Ref
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case 25://VCCST Ref
                    pos = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case 26://VCCIO Ref
                    pos = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case 27://Ring offset                    
                case 28: //CPU GT offfset                    
                case 29: //CPU offfset                    
                case 30: //CPU VRef S offfset                    
                case 31: //GT offfset                    
                case 32: //shadow of Offset Management Mode
                    // All six offset items use VolOffset2's position for 0, which is index 0 in
                    // every offset list because each starts at 0.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }

            return pos;

        }

        /// <summary>Check input values in specific range or not
        /// Command :
        ///         5 - FSB
        ///         6 - CPU Vcore
        ///         7 - CPU VRef s
        ///         8 - PCH 1.05v
        ///         9 - PCH 0.75v
        ///         10- VCCSA
        ///         11- DRAM Voltage
        ///         17- DDR VRef
        ///         18- VDDQ VRef
        ///         19- DDR VRef 2
        ///         20- VCCIO
        ///         21- GT Voltage
        ///         22- VTT/DDRVTT
        ///         23- PCH 0.96
        ///         24- VCCSA Ref
        ///         27~32- voltage offsets     </summary>
        /// <param name="pos">index of paramerter tables</param>
        /// <param name="Vtype">Semaphore</param>
        /// <return>TRUE - value overs or equal upper bond, FALSE - value lower under bond</return>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the list for Vtype; an out-of-range pos throws from
            // the list indexer. Codes without a case, such as 25 and 26, return false.
            bool warning = false;

            switch (Vtype)
            {
                case 5://FSB
                    // FSB warns outside 97 to 103 and accepts both bounds, so 103 passes and 104
                    // warns.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        warning = true;
                    break;
                case 6://Vcore
                    // Voltages warn at or above the upper limit. With Vol1's 500-unit steps,
                    // 136000 is index 153 (1 + 76000/500), so positions 153 and up warn.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        warning = true;
                    break;
                case 7://Vref s
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        warning = true;
                    break;
                case 8://PCH 1.05v
                    // In Vol3, 116000 is index 56: 35 down-step entries plus 21 up-steps from the
                    // 95000 base.
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        warning = true;
                    break;
                case 9://PCH 0.75v
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        warning = true;
                    break;
                case 10://VCCSA
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        warning = true;
                    break;
                case 11://DRAM
                    // In Vol6, 146000 is index 86: the base at 60 plus 26 steps of 1000.
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        warning = true;
                    break;
                case 17://DDR Ref
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warning = true;
                    break;
                case 18://VDDQ Ref
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        warning = true;
                    break;
                case 19://DDR Ref
                    // Case 19 checks DDRRef2 entries against RefVol3_Upper. This is the list
                    // getVol case 19 resolves against.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        warning = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        warning = true;
                    break;
                case 21://GT
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        warning = true;
                    break;
                case 22://VTT/DDRVTT Ref
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        warning = true;
                    break;
                case 23://VCCPLL(PCH 0.96)
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        warning = true;
                    break;
                case 24://VCCSA
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        warning = true;
                    break;
                case 27:
                case 28:
                    // Offsets 27 and 28 share the VolOffset2 list and the VolOffset2_Upper limit.
                    // 5000 is index 50, so positions 50 and up warn.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        warning = true;
                    break;
                case 29:
                    // VolOffset3 warns from 10000, which is index 100.
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        warning = true;
                    break;
                case 30:
                case 31:
                case 32:
                    // Offsets 30 to 32 check VolOffset4 against 20000, so they warn from index
                    // 200.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        warning = true;
                    break;
                default:
                    break;
            }

            return warning;
        }

        /// <summary>Find index of the nearest parameters
        /// Command :
        ///         5 - FSB
        ///         6 - CPU Vcore
        ///         7 - CPU VRef s
        ///         8 - PCH 1.05v
        ///         9 - PCH 0.75v
        ///         10- VCCSA
        ///         11- DRAM Voltage
        ///         17- DDR VRef
        ///         18- VDDQ VRef
        ///         19- DDR VRef 2
        ///         20- VCCIO
        ///         21- GT Voltage
        ///         22- VTT/DDRVTT
        ///         23- PCH 0.96
        ///         24- VCCSA Ref
        ///         27~32- voltage offsets     </summary>
        /// <param name="minIndex">index of parameters OR voltage in table, acceptable value</param>
        /// <param name="maxIndex">index of parameters OR voltage in table, violent value</param>
        /// <param name="Vtype">Semaphore</param>
        /// <return>the nearest index</return>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Returns positions through the two refs. Codes without a case leave both untouched,
            // so callers get back whatever they passed in.
            String str;
            switch (Vtype)
            {
                case 5://FSB
                    // minIndex is the position of 97 and maxIndex the position of 103 in FSB. If
                    // either is missing, the range widens to the first or last position.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case 6://Vcore
                    str = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int itmp = (int)Convert.ToDouble(str);
                    // If that value is not found in Vol1, maxIndex falls back to 0. minIndex is
                    // always 0 for the voltage items.
                    if (vt.Vol1.IndexOf(itmp) > -1)
                        maxIndex = vt.Vol1.IndexOf((int)itmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7://Vref s
                    // The same pattern repeats for each remaining voltage list with its own upper
                    // limit. The result depends only on the list and the limit, and it is
                    // recomputed on every call.
                    int itmp1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(itmp1) > -1)
                        maxIndex = vt.Vol2.IndexOf(itmp1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8://PCH 1.05v
                    int itmp2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(itmp2) > -1)
                        maxIndex = vt.Vol3.IndexOf(itmp2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9://PCH 0.75v
                    int itmp3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(itmp3) > -1)
                        maxIndex = vt.Vol4.IndexOf(itmp3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10://VCCSA
                    int itmp4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(itmp4) > -1)
                        maxIndex = vt.Vol5.IndexOf(itmp4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11://DRAM
                    int itmp5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(itmp5) > -1)
                        maxIndex = vt.Vol6.IndexOf(itmp5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17://DDR Ref
                    int itmp6 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(itmp6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(itmp6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18://VDDQ Ref
                    int itmp7 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(itmp7) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(itmp7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 19://DDR Ref
                    int itmp8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(itmp8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(itmp8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    int itmp9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(itmp9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(itmp9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21://GT
                    int itmp10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(itmp10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(itmp10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 22://VTT/DDRVTT Ref
                    int itmp11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(itmp11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(itmp11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 23://VCCPLL(PCH 0.96)
                    int itmp12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(itmp12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(itmp12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24://VCCSA
                    int itmp13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(itmp13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(itmp13);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                    // Offsets 27 and 28 use VolOffset1 and its limit here, while IsWarningLevel
                    // uses VolOffset2. Both lists hold the same values from 0 to 99000, so each
                    // gives index 50 for 5000.
                    int itmp14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(itmp14) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(itmp14);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 29:
                    int itmp15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(itmp15) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(itmp15);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    int itmp16 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(itmp16) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(itmp16);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        #region Build Table
        /// <summary>
        /// Fills Vol1 with a -1 entry, then 60000 to 152000 in 500-unit steps: 185 values plus the
        /// -1, 186 entries in all. The loop stops only when incr equals limit exactly, so limit
        /// minus the 60000 start must stay a multiple of 500. No code list is built, because setVol
        /// passes the value itself to setVol1 and setRingVol.
        /// </summary>
        private void buildVolTable1()
        {
            long tmp = 60000;//
            long limit = 152000;
            long incr = 0x00;
            int i = 0;

            // This -1 entry is what getVolDefault case 6 finds at index 0, which makes that
            // default position 0.
            vt.Vol1.Add(-1);//add -vcore offset
            do
            {
                incr = tmp + 500 * i;
                vt.Vol1.Add(incr);
                i++;
            } while (incr != limit);
        }

        /// <summary>
        /// Fills Vol2 from 60000 to 200000 in 1000-unit steps, 141 entries, with the same
        /// exact-stop rule. getVol and setVol convert these values for pv3203 by a factor of 100.
        /// </summary>
        private void buildVolTable2()
        {
            long tmp = 60000;//
            long limit = 200000;
            long incr = 0x00;
            int i = 0;

            do
            {
                incr = tmp + 1000 * i;
                vt.Vol2.Add(incr);
                i++;
            } while (incr != limit);
        }
        /// <summary>
        /// Builds Vol3 and its code list in step. Codes 163 down to 0x81 give 60000 up to 94000,
        /// then codes 0 to 0x69 give 95000 up to 200000, each 1000 apart, 141 entries in ascending
        /// voltage. A code with bit 7 set means the base minus (code - 0x80) steps, so 0xA3 (163)
        /// is 95000 - 35*1000 = 60000.
        /// </summary>
        private void buildVolTable3()
        {
            int i;
            for (i = 163; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // (i-163)*34000/-34 reduces exactly to (163-i)*1000, which is never negative here,
                // so Math.Abs leaves it unchanged.
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }
            for (i = 0x00; i <= 0x69; i++)//0~105
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i) * 105000 / 105));
            }
        }
        /// <summary>
        /// Codes 168 down to 0x81 map to 60000 to 99000 (40 entries), then codes 0 to 0x64 map to
        /// 100000 to 200000 (101 entries). That is 141 entries, with the base code at index 40.
        /// </summary>
        private void buildVolTable4()
        {
            int i;
            for (i = 168; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (i = 0x00; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 188 down to 0x81 map to 60000 to 119000 (60 entries), then codes 0 to 0x1e map to
        /// 120000 to 150000 (31 entries), 91 in all.
        /// </summary>
        private void buildVolTable5()
        {
            int i;
            for (i = 188; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (i = 0x00; i <= 0x1e; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i) * 30000 / 30));
            }
        }
        /// <summary>
        /// This has the same down-steps as Vol5, but the up-steps run to code 0x64 and 220000,
        /// giving 161 entries. setVol case 11 ramps along these positions.
        /// </summary>
        private void buildVolTable6()
        {
            int i;
            for (i = 188; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (i = 0x00; i <= 0x64; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Each offset list pairs code i with the value i*100 for i from 0 to 990. That gives 991
        /// entries from 0 to 99000, so value/100 equals both the code and the index.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds one list for each item code. For codes 6 to 32, each list is built only when
        /// SystemInfor reports that item. The ratio lists are filled only while empty, so a
        /// repeated call adds nothing. FSB is handed to BuildFSBTable with no emptiness check.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0://HD Graphics
                   if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable( ref vt.GPURatio);
                    break;
                 case 3://Ring Ratio
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
               case 4: //CPU Ratio
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5://FSB
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6://Vcore
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7://Vref s
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8://PCH 1.05V
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9://PCH 0.75v
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10://VCCSA
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11://DRAM
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17://DDR Ref
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18://VDDQ Ref
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19://DDRVref2
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 20://VCCIO
                    if (SystemInfor(20) != "")
                        buildRefVolTable4();
                    break;
                case 21://GT
                    if (SystemInfor(21) != "") 
                        buildRefVolTable5();
                    break;
                case 22://DDR VTT/PCH1.5 V
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case 23://PCH 0.96
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                case 24://VCCSA Ref
                    if (SystemInfor(24) != "")
                        buildRefVolTable8();
                    break;
                case 25://VCCST Ref
                    if (SystemInfor(25) != "")
                        buildRefVolTable9();
                    break;
                case 26://VCCIO Ref
                    if (SystemInfor(26) != "")
                        buildRefVolTable10();
                    break;
                case 27://Ring(ring-layout)
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable1();
                    break;
                case 28://VID Slope(CPU Core Ref/VIDSlope)	
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable2();
                    break;
                case 29://VID*Intercept + CoreOffset(VID*Intercept+CoreOffset)	
                    if (SystemInfor(29) != "")
                        buildVolOffsetTable3();
                    break;
                case 30://VIDSoft Offset0	(Core IO Ref)
                    if (SystemInfor(30) != "")
                        buildVolOffsetTable4();
                    break;
                case 31://VIDSoft Offset1 (SA Ref)
                    if (SystemInfor(31) != "")
                        buildVolOffsetTable5();
                    break;
                case 32://VIDSoft Offset2 (DDRVref Ref)
                    if (SystemInfor(32) != "")
                        buildVolOffsetTable6();
                    break;
                // Adds 50 fan-threshold labels to csFanThreshold, from "100 rpm" to "5000 rpm" in
                // steps of 100.
                case 33:
                    string it;
                    for (int i = 1; i <= 50; i++)
                    {
                        it = (i * 100) + " rpm";
                        csFanThreshold.Add(it);
                    }
                    break;
                // Codes 59 and 60 share this body, which appends the same four percentage strings
                // to csFanCtl with no emptiness check.
                case 59:
                case 60:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // Codes 1, 2 and 12 to 16 have no list. Their explicit breaks have the same effect
                // as having no case at all.
                case 1://HD Graphics
                    break;
                case 2://iGPU
                    break;
                case 12://Hardware Monitor
                    break;
                case 13://Hardware Monitor
                    break;
                case 14://Hardware Monitor
                    break;
                case 15://Hardware Monitor
                    break;
                case 16://Reserved
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 0x81 map to 124000 to 249000 (126 entries), then codes 0 to 0x7f map
        /// to 250000 to 377000 (128 entries). Code 0 holds the 250000 base at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int i;
            for (i = 254; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }
            for (i = 0x00; i <= 0x7f; i++)//0~127
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i) * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds DDRRef2 around half the current DRAM voltage, so both lists are cleared and
        /// rebuilt on every call. The DRAM position comes from getVol(11, ref, true), which reads
        /// the SMBus. If that lookup gives -1, the base falls back to 60000.
        /// </summary>
        private void buildRefVolTable2()
        {

            int VPCHPos = 0;
            getVol(11, ref VPCHPos, true);

            // For example, with DRAM at 120000 (position 60), the base is 60000 and PStepLimit is
            // 59500, which are used in the traces below.
            long VDDQSmbVal = VPCHPos >= 0 ? vt.Vol6[VPCHPos] / 2 : 60000;
            long NStepLimit = 1;
            long PStepLimit = VDDQSmbVal - 500;
            long PStep7fLimit = 128;
            long N80Base = VDDQSmbVal;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            int NStepDefIndex;
            // NStepDefIndex = (59500 - 12000)/500 + 1 = 96 in the example. The first loop then
            // writes codes 96 down to 1 with values 12000 + (96 - i)*500, running from 12000 up to
            // 59500.
            NStepDefIndex = (int)((PStepLimit - 12000) / 500) + 1;
            int i;
            for (i = NStepDefIndex; i >= NStepLimit; i--)
            {
                // Codes above 127 are clamped to 127. That happens only when NStepDefIndex passes
                // 127, which takes a base of 76000 or more, meaning DRAM at 152000 or higher.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // Both factors of the division are negative or zero, so the quotient is
                // non-negative. In the example it is (96 - i)*47500/95, which equals (96 - i)*500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - NStepDefIndex) * (PStepLimit - 12000) / (NStepLimit - NStepDefIndex)));
            }

            int PStepDefIndex;
            // PStepDefIndex = (123500 - 60000)/500 + 128 = 255 in the example. The second loop
            // writes codes 128 to 255 with 60000 + (i - 128)*500, ending at 123500.
            PStepDefIndex = (int)((123500 - N80Base)/500) + (int)PStep7fLimit;
            for (i = (int)PStep7fLimit; i <= PStepDefIndex; i++)//
            {
                // Codes are clamped at 254. In the example, i = 255 also becomes 254, so two
                // entries share that code and IndexOf(254) finds the first one, 123000.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(N80Base + Math.Abs((i - PStep7fLimit) * (123500 - N80Base) / (PStepDefIndex - PStep7fLimit)));
            }
        }
        /// <summary>
        /// This is a fixed layout equal to buildRefVolTable2's result for a 60000 base. Codes 0x60
        /// down to 1 map to 12000 to 59500, and codes 0x80 to 0xff map to 60000 to 123500, 500
        /// apart. Unlike that builder, its codes run to 0xff without clamping.
        /// </summary>
        private void buildRefVolTable3()
        {

            #region original code
            int i = 0;
            for (i = 0x60; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 0x60) * 47500 / -95));
            }
            
            for (i = 0x80; i <= 0xff; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 0x80) * 63500 / 127));
            }
            #endregion
        }
        /// <summary>
        /// This has the same code-to-value layout as Vol4: 141 entries, with code 0 and 100000 at
        /// index 40.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i;
            for (i = 168; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i) * 100000 / 100));
            }
        }
         /// <summary>
         /// This has the same -1 first entry and the same 60000 to 152000 range in 500-unit steps
         /// as Vol1, with the same exact-stop rule. setVol case 21 passes these values directly to
         /// setGTVol.
         /// </summary>
         private void buildRefVolTable5()
         {
             #region original code
             long tmp = 60000;
             long limit = 152000;
             long incr = 0;
             int i = 0;

             vt.DDRRef5.Add(-1);//add -GT offset
             do
             {
                 incr = tmp + 500 * i;
                 vt.DDRRef5.Add(incr);
                 i++;
             } while (incr != limit);
             #endregion
         }
         /// <summary>
         /// This has the Vol4 layout: down-step codes 168 to 0x81, then codes 0 to 0x64 from
         /// 100000.
         /// </summary>
         private void buildRefVolTable6()
         {
             int i;
             for (i = 168; i >= 0x81; i--)
             {
                 vt.DDRRef6ToSMBVal.Add(i);
                 vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
             }
             for (i = 0x00; i <= 0x64; i++)
             {
                 vt.DDRRef6ToSMBVal.Add(i);
                 vt.DDRRef6.Add(100000 + Math.Abs((i) * 100000 / 100));
             }
         }
         /// <summary>
         /// Only codes 0x80 to 0xa3 are used, mapping to 105000 to 140000 in 1000-unit steps, 36
         /// entries. 0x80 is the base at index 0.
         /// </summary>
         private void buildRefVolTable7()
         {
             for (int i = 0x80; i <= 0xa3; i++)
             {
                 vt.DDRRef7ToSMBVal.Add(i);
                 vt.DDRRef7.Add(105000 + Math.Abs((i - 0x80) * 35000 / 35));
             }
         }
         /// <summary>
         /// This has the Vol4 layout, with code 0 at index 40 and 100000.
         /// </summary>
         private void buildRefVolTable8()
         {
             int i;
             for (i = 168; i >= 0x81; i--)
             {
                 vt.DDRRef8ToSMBVal.Add(i);
                 vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
             }
             for (i = 0x00; i <= 0x64; i++)
             {
                 vt.DDRRef8ToSMBVal.Add(i);
                 vt.DDRRef8.Add(100000 + Math.Abs((i) * 100000 / 100));
             }
         }
         /// <summary>
         /// This has the Vol3 layout, with code 0 at index 35 and 95000, and codes up to 0x69
         /// reaching 200000.
         /// </summary>
         private void buildRefVolTable9()
         {
             int i;
             for (i = 163; i >= 0x81; i--)
             {
                 vt.DDRRef9ToSMBVal.Add(i);
                 vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
             }
             for (i = 0x00; i <= 0x69; i++)//0~105
             {
                 vt.DDRRef9ToSMBVal.Add(i);
                 vt.DDRRef9.Add(95000 + Math.Abs((i) * 105000 / 105));
             }
         }
         /// <summary>
         /// Codes 0x8a down to 0x81 map to 320000 to 329000, then codes 0 to 0x50 map to 330000 to
         /// 410000, 91 entries in all.
         /// </summary>
         private void buildRefVolTable10()
         {
             int i;
             for (i = 138; i >= 0x81; i--)
             {
                 vt.DDRRef10ToSMBVal.Add(i);
                 vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * 9000 / -9));
             }
             for (i = 0x00; i <= 0x50; i++)//0~80
             {
                 vt.DDRRef10ToSMBVal.Add(i);
                 vt.DDRRef10.Add(330000 + Math.Abs((i) * 80000 / 80));
             }
         }
        #endregion

        /// <summary>Set value
        ///  item - voltage type
        /// Command :
        ///        3  - Ring
        ///        6  - CPU Vcore
        ///        7  - CPU VRef S
        ///        8  - PCH 1.05v
        ///        9  - PCH 0.75v
        ///        10 - VCCSA
        ///        11 - DRAM Voltage
        ///        17 - DDR Ref
        ///        18 - DDR Ref 2 (Pri)
        ///        19 - DDR Ref 3 (Sec)
        ///        20 - PCH 1.5 STy Ref Voltage
        ///        21 - GT Voltage
        ///        22 - Vtt Vref
        ///        23 - PCH 0.96 Ref Voltage
        ///        24 - VCCSA
        ///        25 - VCCST
        ///        26 - VCCIO
        ///        27 ~ 32 - voltage offsets  </summary>
        /// <param name="pos">index of paramerter tables</param>
        public override void setVol(int Vol, int pos)
        {
            // pos is a position in the list for Vol and must be valid, or the indexer throws. Each
            // write first checks SystemInfor, except the GPIO calls for 17 to 19, which come
            // before that check.
            switch (Vol)
            {
                case 3://Ring
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6://CPU Vcore
                    if (SystemInfor(6) != "")
                    {
                        // Core and ring receive the same value, and position 0 sends the -1 entry
                        // to both. Setting the CPU key to on makes later getVol case 6 reads go
                        // through getVCoreOffset instead of the BIOS.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue(@"VOL", "CPU", "on");
                    }
                    break;
                case 7://CPU VRef S
                    if (SystemInfor(7) != "")
                        pv3203.setVolReg(0x20, (int)vt.Vol2[pos] / 100);
                    break;
                case 8://PCH 1.05v
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9://PCH 0.75v
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10://VCCSA
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11://DRAM Voltage
                    if (SystemInfor(11) != "")
                    {
                        // The current DRAM position is read from the hardware first so the voltage
                        // can move gradually. If the current code is not in the list, the -1 is
                        // replaced by the target and the change happens in one write.
                        int pos1 = 0;
                        getVol(11, ref pos1, true);
                        if (pos1 < 0)
                            pos1 = pos;
                        if (pos >= pos1)
                        {
                            while (true)
                            {
                                // Each write moves at most 5 positions, 5000 units or 0.05 V with
                                // Vol6's spacing. For example, going from 60 to 72 writes 65, 70
                                // and 72, then the loop stops when pos1 reaches pos.
                                pos1 = pos > pos1 + 5 ? (pos1 + 5) : pos;//trap
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 0x80 ? 0 : vt.Vol6ToSMBVal[pos1]);
                                if (pos == pos1)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // This is the downward mirror: going from 60 to 50 writes 55 and
                                // then 50. When pos already equals the current position, the upper
                                // branch writes the target once.
                                pos1 = pos < pos1 - 5 ? (pos1 - 5) : pos;//trap
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 0x80 ? 0 : vt.Vol6ToSMBVal[pos1]);
                                if (pos == pos1)
                                    break;
                            }
                        }
                    }
                    break;
                case 17://opcode 0xff - DDR Ref
                    // The GPIO output call runs before the support check, so it happens even when
                    // SystemInfor(17) is empty. Cases 18 and 19 repeat the same call with the same
                    // arguments.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0,-1,-1,-1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18://opcode 0xff - DDR Ref 2(Pri)
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19://opcode 0xff - DDR Ref 3(Sec)
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20: //opcode 0xff _ PCH 1.5v
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21: //opcode 0x9f - GT
                    if (SystemInfor(21) != "")
                    {
                        // GT mirrors case 6. The DDRRef5 value goes to setGTVol, and the GPU key
                        // set to on makes getVol case 21 read back through getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue(@"VOL", "GPU", "on");
                    }
                    break;
                case 22: //opcode 0xff - DDRVTT/PCH1.5
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23: //opcode 0xfe - VCCPLL
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24: //opcode 0xff _ VCCSA
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25: //opcode 0xff _ VCCST
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26: 
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 27: //Ring(ring-layout)
                    if (SystemInfor(27) != "")
                        setVolOffset(0,(int)vt.VolOffset1[pos]);
                    break;
                case 28: //VID Slope(CPU Core Ref/VIDSlope)	
                    if (SystemInfor(28) != "")
                        setVolOffset(2,(int)vt.VolOffset2[pos]);
                    break;
                case 29://VID*Intercept + CoreOffset(VID*Intercept+CoreOffset)	
                    if (SystemInfor(29) != "")
                        setVolOffset(1,(int)vt.VolOffset3[pos]);
                    break;
                case 30://VIDSoft Offset0	(Core IO Ref)
                    if (SystemInfor(30) != "")
                        setVolOffset(3,(int)vt.VolOffset4[pos]);
                    break;
                case 31://VIDSoft Offset1 (SA Ref)
                    if (SystemInfor(31) != "")
                        setVolOffset(4,(int)vt.VolOffset5[pos]);
                    break;
                case 32://VIDSoft Offset2 (DDRVref Ref)
                    if (SystemInfor(32) != "")
                        setVolOffset(5,(int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>Get status to check motherboard support or not
        ///  info - voltage type
        /// Command :
        ///        1         - Legacy / Preboot
        ///        2         - iGPU / UHD
        ///        3         - RingRatio
        ///        4         - CPU Ratio
        ///        5         - Base Clock
        ///        6         - CPU Vcore
        ///        7         - VrefS
        ///        8         - PCH 1.05v
        ///        9         - PCH 0.75v
        ///        10        - VCCSA
        ///        11        - DRAM Voltage
        ///        16        - DDR VRef
        ///        17        - DDR Ref
        ///        18        - VDDQ Ref
        ///        19        - DDR VRef 2
        ///        20        - PCH 1.5
        ///        21        - GT voltage
        ///        22        - DDRVTT
        ///        23        - PCH 0.96
        ///        24        - VCCSA
        ///        25        - VCCST
        ///        26        - VCCIO
        ///        27 ~ 32   - voltage offsets
        ///        33        - H/W fan threshold
        ///        42 ~ 48   - Hardware Monitor
        ///        59        - CPU fan 1 read command
        ///        61        - SYS fan 1 read command
        ///        76   	 - Internal USB fan
        ///        77   	 - Restrictions equal to No.3
        ///        81        - temp CPU
        ///        93        - temp cpu sensor2
        ///        82        - temp system
        ///        83        - temp NB
        ///        100 ~ 105 - chip vendors
        ///        109  	 - VT-d       (0-disable 1-enable)
        ///        110  	 - New Flag
        ///        111  	 - New bios   (0-old bios   1-new bios)        </summary>
        /// <return>value string</return>
        public override String SystemInfor(int info, int index = 0)
        {
            // An empty string means not supported, and the getters, setters and list builders test
            // for it. Codes without a case also return empty.
            String vendor = "";
            switch (info)
            {
                case 100://GetChipVendorCPU();
                    // Codes 100 to 105 return vendor names, either as fixed strings or taken from
                    // sMB or GetSuperIO().
                    vendor = "Intel";
                    break;
                case 101://GetChipVendorMB();
                    vendor = sMB;
                    break;
                case 102://Intel
                    vendor = "Intel";
                    break;
                case 103:
                    vendor = sMB;
                    break;
                case 104:
                    vendor = "Nuvoton";
                    break;
                case 105:
                    vendor = GetSuperIO();
                    break;
                case 3://Ring Ratio
                    // Ring-ratio support depends on CPU.LockMailBox at call time, and true hides
                    // the item. OC_HW_Item case 3 uses the same test.
                    vendor = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4://CPU Ratio
                    vendor = "CPU Ratio";
                    break;
                case 1:
                    vendor = "1";
                    break;
                case 2:
                    vendor = "1";
                    break;
                case 5:
                    // Codes 5, 6, 21 and 77 are reported only when sMB contains the substring
                    // tested here. OC_HW_Item applies the same test to its labels for 6 and 21.
                    vendor = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                    vendor = "1";
                    break;
                case 39:
                    vendor = "1";
                    break;
                case 6://CPU Core Voltage
                    vendor = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case 7:  //VCCPLL
                    vendor = "";
                    break;
                case 8:   //PCH 1.05v = VCCST/VCCSTG
                    vendor = "";
                    break;
                case 9:
                    vendor = "";
                    break;
                case 10:
                    vendor = "";
                    break;
                case 11:  //DRAM Voltage
                    vendor = "DRAM voltage";
                    break;
                case 16://DDR VREF
                    vendor = "DDR VREF";
                    break;
                case 17:
                    vendor = "";
                    break;
                case 18:
                    vendor = "";
                    break;
                case 19:
                    vendor = "";
                    break;
                case 20:
                    vendor = "";
                    break;
                case 21:
                    vendor = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case 22:
                    vendor = "";
                    break;
                case 23:
                    vendor = "PCH voltage";
                    break;
                case 24:
                    vendor = "";
                    break;
                case 25:
                    vendor = "";
                    break;
                case 26:
                    vendor = "";
                    break;
                case 27:
                    vendor = "";
                    break;
                case 28:
                    vendor = "";
                    break;
                case 29:
                    vendor = "";
                    break;
                case 30:
                    vendor = "";
                    break;
                case 31:
                    vendor = "";
                    break;
                case 32:
                    vendor = "";
                    break;
                case 42:
                    vendor = "";
                    break;
                case 43:
                    vendor = "";
                    break;
                case 44:
                    vendor = "";
                    break;
                case 45:
                    vendor = "";
                    break;
                case 46:
                    vendor = "";
                    break;
                case 47:
                    vendor = "";
                    break;
                case 48:
                    vendor = "";
                    break;
                case 33:
                    vendor = "";
                    break;
                case 59:          //CPU fan 1
                    vendor = "CPU fan 1";
                    break;
                case 60:          //CPU fan 2
                    vendor = "";
                    break;
                case 61:          //SYS fan 1
                    vendor = "SYS fan 1";
                    break;
                case 62:          //SYS fan 2
                    vendor = "";
                    break;
                case 63:          //SYS fan 3
                    vendor = "";
                    break;
                case 64:          //SYS fan 4
                    vendor = "";
                    break;
                case 65:          //SYS fan 5
                    vendor = "";
                    break;
                case 70:
                    vendor = "";
                    break;
                case 76:
                    vendor = "1";
                    break;
                case 77:
                    vendor = sMB.Contains("Z3") ? "1" : "";
                    break;
                case 79:
                    vendor = "";
                    break;				
                case 81:  // CPU Temperature
                    vendor = "CPU";
                    break;
                case 93:  // CPU Sensor 2 Temperature
                    vendor = "CPU socket"; 
                    break;
                case 82:  // SYS Temperature
                    vendor = "System"; 
                    break;
                case 83:  // NB Temperature
                    vendor = "";
                    break;
                case 96:
                    vendor = "Realtek";
                    break;
                case 97:
                    vendor = "";
                    break;
                case 99:
                    vendor = "Realtek";
                    break;
                case 109:
                    vendor = "1";
                    break;
                case 111:
                    // Bit 7 of the byte from get_NewBios decides the result, so 0x80 or 0xC5 gives
                    // "1" and 0x7F gives empty. Convert.ToByte throws if the value does not fit in
                    // a byte.
                    byte tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    vendor = ((tmp >> 7) == 0x01) ? "1" : "";
                    break;
                case 110:
                    // tmp is declared in case 111, but C# scopes it to the whole switch block, so
                    // this case assigns it without a declaration. Moving case 111 into its own
                    // braces would break this line.
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 matters after the mask and shift, so 0x41 gives "1" and 0x3F
                    // gives empty.
                    tmp &= 0x40;
                    vendor = ((tmp >> 6) == 0x01) ? "1" : "";
                    break;
            }
            return vendor;
        }

        /// <summary>Get OC_HW item label values
        ///  info - item type     </summary>
        /// <return>label string</return>
        public override String OC_HW_Item(int info)
        {
            // Returns the display label for an item, or an empty string. The conditions for 3, 6
            // and 21 repeat SystemInfor's, so a label is shown under the same conditions that
            // report the item as supported.
            String vendor = "";
            switch (info)
            {
                case 3://Ring Ratio
                    // FindResource throws when a key is missing, and the cast expects a string
                    // resource, so every key used here must exist in the application's resources.
                    // Application.Current must also be set, which ties these calls to a running
                    // WPF application.
                    vendor = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6://CPU Core Voltage
                    vendor = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7://VPPLL
                    vendor = "";
                    break;
                case 8:
                    vendor = "";
                    break;
                case 9:
                    vendor = "";
                    break;
                case 10:
                    vendor = "";
                    break;
                case 11://DRAM Voltage
                     // The DRAM and PCH labels (codes 11 and 23) are returned unconditionally,
                     // matching SystemInfor's unconditional strings for those codes.
                     vendor = (string)Application.Current.FindResource("m_DRAM_V");
                   break;
                case 16:  //DDR VREF
                    vendor = "DDR VREF";
                    break;
                case 17:
                    vendor = "";
                    break;
                case 18:
                    vendor = "";
                    break;
                case 19:
                    vendor = "";
                    break;
                case 20:  //VCCST/VCCSTG  
                    vendor = "";
                    break;
                case 21: //GT voltag
                   vendor = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                   break;
                case 22:
                    vendor = "";
                    break;
                case 23://PCH 0.96
                    vendor = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:
                    vendor = "";
                    break;
                case 25:
                    vendor = "";
                    break;
                case 26:
                    vendor = "";
                    break;
                case 27://Ring Offset
                    vendor = "";
                    break;
                case 28:
                    vendor = "";
                    break;
                case 29:
                    vendor = "";
                    break;
                case 30:
                    vendor = "";
                    break;
                case 31:
                    vendor = "";
                    break;
                case 32:
                    vendor = "";
                    break;
                case 42:
                    vendor = "";
                    break;
                case 43:
                    vendor = "";
                    break;
                case 44:
                    vendor = "";
                    break;
                case 45:
                    vendor = "";
                    break;
                case 46:
                    vendor = "";
                    break;
                case 47:
                    vendor = "";
                    break;
                case 48:
                    vendor = "";
                    break;
                case 59://CPU_fan 1
                    // Codes 59, 61, 81 and 93 use fixed text rather than resources, so their
                    // labels do not change with the resource dictionary.
                    vendor = "CPU fan 1";
                    break;
				case 60://CPU_fan 2
					vendor = "";
					break;
                case 61://SYS_fan 1
					vendor = "SYS fan 1";
					break;
				case 62://SYS_fan 2
					vendor = "";
					break;
				case 63://SYS fan 3
					vendor = "";
					break;
				case 64://SYS_fan 4
					vendor = "";
					break;
				case 65://SYS fan 5
					vendor = "";
					break;
                case 81:
                    vendor = "CPU core";
                    break;
                case 93:
                    vendor = "CPU socket"; 
                    break;
                case 82:
                    vendor = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83://NB
                    vendor = "";
                    break;
                // The remaining listed codes, like any unlisted code, return the empty string set
                // at the top.
                case 4:
                    break;
                case 5:
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 33:
                    break;
                case 34:
                    break;
                case 35:
                    break;
                case 36:
                    break;
                case 37:
                    break;
                case 38:
                    break;
                case 39:
                    break;
                case 40:
                    break;
                case 41://FPC-system
                    break;
                case 49:
                    break;
                case 50:
                    break;
                case 51:
                    break;
                case 52:
                    break;
                case 53:
                    break;
                case 54:
                    break;
                case 55:
                    break;
                case 56:
                    break;
                case 57:
                    break;
                case 58:
                    break;
                case 66:
                    break;
                case 67:
                    break;
                case 68:
                    break;
                case 69:
                    break;
                case 70:
                    break;
                case 71:
                    break;
                case 72:
                    break;
                case 73:
                    break;
                case 74:
                    break;
                case 75:
                    break;
                case 76:
                    break;
                case 77:
                    break;
                case 78:
                    break;
                case 79:
                    break;
                case 80:
                    break;
            }
            return vendor;
        }
        #endregion Override Function
    }
}
