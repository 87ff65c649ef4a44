/*
 * Maps one mainboard's voltage, ratio, clock and fan items between indices into value tables and
 * hardware reads and writes. buildTable fills parallel lists: a value list in a scale where 100000
 * displays as 1.0000, and, for SMBus rails, a raw-code list at the same index. getVolCount renders
 * these lists as strings, getVolDefault and getWarningLevel search them, getVol matches a fresh
 * reading back to an index, and setVol uses an index to pick the value or code to write.
 * SystemInfor acts as a gate: an empty label stops both table building and hardware access for
 * that item. getVol with bHWAction true refreshes cached m_ fields, which later calls without it
 * simply return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Board-specific subclass of Mainboard. Every public method here overrides a base member, and
    /// the private item constants at the end choose which table or hardware path each switch takes.
    /// </summary>
    class MS7A54_1 : Mainboard
    {
        //Module parameter
        #region Module parameter  
        #region DEVICE_SLAVE_ADDRESS

        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Members come in _SLV/_PORT pairs, passed as the first and second arguments of the
            /// SMBus ByteRead and ByteWrite calls in getVol and setVol. Because enum members may
            /// share values, casting a number back to this type can yield either name, as with
            /// REFVOL1_SLV and REFVOL3_SLV.
            /// </summary>
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xDA,

            /// <summary>
            /// The 0xFF pairs are not used for any SMBus call. VOL2 and VOL3 go through
            /// getVCoreOffset/setVol1 and getRingOffset/setRingVol instead.
            /// </summary>
            VOL2_SLV = 0xFF,    //NC
            VOL2_PORT = 0xFF,    //NC

            VOL3_SLV = 0xFF,    //NC
            VOL3_PORT = 0xFF,    //NC

            /// <summary>
            /// The VOL4 pair is read in getVol and written in setVol with a raw code taken from
            /// Vol4ToSMBVal at the chosen index.
            /// </summary>
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x03,

            /// <summary>
            /// Only the _SLV values of VOL5 and VOL6 reach pv3203.getVolReg and setVolReg; the
            /// register argument is not part of those calls.
            /// </summary>
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,

            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,

            /// <summary>
            /// REFVOL1 and REFVOL3 share one device value and REFVOL2 and REFVOL4 another, so each
            /// pair differs only in the register passed.
            /// </summary>
            REFVOL1_SLV = 0x24,
            REFVOL1_PORT = 0x01,

            REFVOL2_SLV = 0x20,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x20,
            REFVOL4_PORT = 0x02,

            /// <summary>
            /// Like VOL2/VOL3, the DRAMREF5 item is not read or written over SMBus. getVol uses
            /// getGTOffset and setVol uses setGTVol.
            /// </summary>
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,

            /// <summary>
            /// REFVOL6, REFVOL7 and VOL4 share one device value and use registers 1, 2 and 3 of it.
            /// </summary>
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x01,

            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 0x02,

            /// <summary>
            /// CPU_PHASE has the same value as VOL1_SLV. setVol writes to that device with the
            /// literal 0x8A, so changing this enum alone will not move those writes.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };
        #endregion

        /// <summary>
        /// Limits use the same scale as the value tables, so 120000 displays as 1.2000. The
        /// exception is FSB, which is compared directly with FSB table entries. IsWarningLevel
        /// flags an entry at or above an _Upper value, and getWarningLevel turns each _Upper into
        /// an index.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB is the only item whose _Lower value is read. IsWarningLevel flags FSB entries
            /// outside 97..103, and getWarningLevel uses both ends as the index range.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// In the Vol1 table as built (120000 plus 100 per index), 230000 sits at index 1100.
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 0,

            Vol2_Upper = 130000,
            Vol2_Lower = 0,

            Vol3_Upper = 120000,
            Vol3_Lower = 0,

            Vol4_Upper = 130000,
            Vol4_Lower = 0,

            Vol5_Upper = 140000,
            Vol5_Lower = 0,

            Vol6_Upper = 140000,
            Vol6_Lower = 0,

            /// <summary>
            /// 280000 lies in the upper segment of the DDRRef table: raw code 30 at index 156.
            /// </summary>
            RefVol_Upper = 280000,
            RefVol_Lower = 0,

            RefVol2_Upper = 280000,
            RefVol2_Lower = 0,
            /// <summary>
            /// In the DDRRef3/DDRRef4 tables, 65000 is raw code 138 at index 106, just past the
            /// point where the second segment starts at 60500.
            /// </summary>
            RefVol3_Upper = 65000,
            RefVol3_Lower = 0,

            RefVol4_Upper = 65000,
            RefVol4_Lower = 0,

            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,

            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,

            RefVol7_Upper = 165000,
            RefVol7_Lower = 0,

            /// <summary>
            /// Offset tables step 100 per index, so 5000 is index 50, 10000 is index 100 and 20000
            /// is index 200.
            /// </summary>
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
            VolOffset6_Lower = 0
        }
        #endregion

        //Variable
        #region Variable

        private List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Used only by SystemInfor's ONBOARD_WIFI case, which checks the product string returned
        /// through WMI.
        /// </summary>
        private CommandCenter.Class.Class_MSIWMIService Class_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();

        #endregion

        /// <summary>
        /// Hands keys 0 through 27 to buildTable on the thread pool, then sets the fan fields.
        /// Parallel.For returns only after every iteration has finished, so nothing after the loop
        /// runs while buildTable calls are still in flight.
        /// </summary>
        public MS7A54_1()
            : base()
        {
            Parallel.For(0, 28, i =>
            {
                // Iterations run concurrently, so log lines can appear in any order. An index that
                // is not a defined Mainboard.SYSTEMINFOR member is logged as its number, because
                // that is how enum ToString behaves.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            //Function Interface
            #region Function Interface
            nSysFan1 = 0xC6;    //CPU fan
            // Per the inline notes, suffix 1 is the CPU fan and suffix 2 the pump fan. Each fan
            // has a matching base value, bank, speed index and two defaults that must be kept in
            // step when either fan is rewired.
            nSysFan2 = 0xC4;    //Pump fan
            nSysFan1_Bank = 0x08;    //CPU fan
            nSysFan2_Bank = 0x03;    //Pump fan
            nSysFan1_Speed = 0x13;    //CPU fan index of speed
            nSysFan2_Speed = 0x11;    //Pump fan index of speed
            nDefaultSysFan_1 = 0x1B;    //CPU fan
            nDefaultSysFan_2 = 0x12;    //Pump fan
            nDefaultSysFanSpeed_1 = 0x39;    //CPU fan
            nDefaultSysFanSpeed_2 = 0x38;    //Pump fan
            #endregion
        }

        #region Operator

        /// <summary>
        /// Starts automatic fan control through the Super I/O service's numbered-4 variant;
        /// setAutoFanEnd must use the matching variant.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns the Super I/O service's result directly, so a false value from hardware reaches
        /// the caller unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// With bHWAction false, returns the cached m_CPUSensorVolt without touching hardware. With
        /// true, it refreshes the cache from the hardware monitor or the performance-status MSR,
        /// depending on core count.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
			if(bHWAction)
			{
				// More than 7 cores means the hardware monitor is tried first; up to 7 cores
				// always uses the MSR path below.
				if(m_CoreNo > 7)
				{
					// The read comes before both checks, so the loop reads at most 7 times (i =
					// 0..6) and stops early on the first positive value. Example: readings 0, 0,
					// 1250 stop at i = 2 and give 1.25.
					for(int i = 0; i < 10; i++)
					{
                        //CPU Core Voltage
                        m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR28) / 1000f);
						if(i > 5) 
						{
							break;
						}
						if(m_CPUSensorVolt > 0)
						{
							break;
						}
					}

					// Any result below 0.5, including a zero or negative value left after the
					// retries, falls back to the MSR. A monitor reading of 450 (0.45) is therefore
					// replaced.
					if(m_CPUSensorVolt < 0.500f)
					{
						uint eax = 0x0;
                        uint edx = 0x0;
                        eax = Class_PELRAVELCommService.readMSR(MSRAddress.MSR_IA32_PERF_STATUS, ref edx);
                        // The high dword returned in edx is divided by 8192 (1 << 13). Example:
                        // edx 9830 gives about 1.1999.
                        m_CPUSensorVolt = (float)edx / (float)(1 << 13);
					}
				}
				else
				{
					// For cores up to 7 the monitor is skipped entirely, and the same edx / 8192
					// conversion is used.
					uint eax = 0x0;
                    uint edx = 0x0;
                    eax = Class_PELRAVELCommService.readMSR(MSRAddress.MSR_IA32_PERF_STATUS, ref edx);
                    m_CPUSensorVolt = (float)edx / (float)(1 << 13);
				}
			}
            // Also the path for bHWAction false, so the value returned is whatever the last
            // hardware refresh stored.
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Same retry-and-cache pattern as getCPUSensorVolt, with a fixed multiplier on the
        /// reading.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                for (int i = 0; i < 10; i++)
                {
                    // The reading is divided by 1000 and then doubled. Example: 1660 gives 3.32.
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR21) / 1000f * 2f;
                    if (i > 5)
                    {
                        break;
                    }
                    if (m_33SensorVolt > 0)
                    {
                        break;
                    }
                }
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                for (int i = 0; i < 10; i++)
                {
                    // Reading / 1000 * 5. Example: 1010 gives 5.05.
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR19) / 1000f * 5f;
                    if (i > 5)
                    {
                        break;
                    }
                    if (m_5SensorVolt > 0)
                    {
                        break;
                    }
                }
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Same pattern again; a non-positive reading after 7 tries is cached as is.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                for (int i = 0; i < 10; i++)
                {
                    // Reading / 1000 * 12. Example: 1010 gives 12.12.
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR22) / 1000f * 12f;
                    if (i > 5)
                    {
                        break;
                    }
                    if (m_12SensorVolt > 0)
                    {
                        break;
                    }
                }
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Computes a memory frequency from one config read. The low 6 bits give the ratio,
        /// returned through ratio, and bits 8..11 choose between two formulas scaled by blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint dataBuf = 0;
            // Fixed config location passed to readPCICFG; the whole dword is kept before masking.
            dataBuf = Class_PELRAVELCommService.readPCICFG(255, 1, 30, 0x98);
            // Extracts bits 8..11. A value of 0 selects the 13333 formula below; any other value
            // selects plain ratio times blck.
            uint refVal = (dataBuf & 0xF00) >> 8;
            dataBuf &= 0x3F;
            ratio = dataBuf;
            // Example with ratio 16 and blck 100: (16*13333 + 5) * 100 / 10000 = 2133.33.
            // Convert.ToUInt32 rounds this to 2133.
            if (refVal == 0)
            {
                dataBuf = Convert.ToUInt32(((dataBuf * 13333 + 0x5) * blck / 10000));
            }
            else
            {
                // Example with ratio 16 and blck 100: 16 * 10000 * 100 / 10000 = 1600.
                dataBuf = Convert.ToUInt32((dataBuf * 10000 * blck) / 10000);
            }
            return dataBuf;
        }

        /// <summary>
        /// Returns a reading divided by 100000 and sets pos1 to its table index. With bHWAction
        /// true, the hardware is read first and the result is snapped to the nearest table entry;
        /// with false, cached fields are returned. Items whose SystemInfor label is empty keep
        /// their previous cached value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float val = 0;
            // pos1 starts at 0, so unknown keys, or hardware reads that are skipped, report index
            // 0 and a value of 0.
            pos1 = 0;
            byte value = 0;
            switch (Vol)
            {
                case GTVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GPU, 0) != "")
                        {
                            int dataBuf = 0;
                            dataBuf = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // Falls back to 100 when the hardware read of the clock returns 0;
                            // otherwise it uses the cached clock from getCPUClock(false).
                            double multi = (getCPUClock(true) == 0) ? 100 : getCPUClock(false);
                            // The factor 100000 cancels against the final division. Example:
                            // dataBuf 23 with multi 100 gives 23 * 50 * 100000, so getVol returns
                            // 1150.
                            m_GPUFrequency = (dataBuf * (float)(multi / 2.0f) * 100000.0f);
                        }
                    }
                    val = m_GPUFrequency;
                    break;
                case GTVOLTAGE_MUTIPLIER:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GPU, 0) != "")
                        {
                            int dataBuf = 0;
                            dataBuf = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // An index of -1 results when the raw value is not in GPURatio, and
                            // val then carries that index.
                            pos1 = vt.GPURatio.IndexOf(dataBuf);
                        }
                    }
                    val = pos1;
                    break;
                case RINGVOLTAGE_MUTIPLIER:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_RING, 0) != "")
                        {
                            float multiplier = getRingsetMutilper(true);
                            // Ratio 0 or 80 is looked up as -1, the entry getVolCount renders as
                            // "Auto", so the index points at that entry.
                            float multplier1 = ((multiplier == 0) || (multiplier == 80)) ? -1 : multiplier;
                            pos1 = vt.RingRatio.IndexOf(multplier1);
                        }
                    }
                    val = pos1;
                    break;
                case VOL1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL1, 0) != "")
                        {
                            // Takes a value in table scale from getSVIDOffset. Example: mailbox
                            // 2048 becomes 200000, which is Vol1 index 800.
                            m_Vol1 = getSVIDOffset();
                            // Sorts by GetVoltageDiscount against the reading and takes the first
                            // entry, which is its table value; OrderBy is stable, so ties keep
                            // table order. First throws on an empty list, so Vol1 must be built
                            // before any hardware read.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // The index is always in range here because it came from the same
                            // list; the check only matters if that lookup changes.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            {
                                m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    val = m_Vol1;
                    break;
                case VOL2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL2, 0) != "")
                        {
                            // getVCoreOffset returns -1 for a zero mailbox value, which equals the
                            // leading entry of the Vol2 table as built.
                            m_Vol2 = getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy( p => GetVoltageDiscount(m_Vol2, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            {
                                m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                    }
                    val = m_Vol2;
                    break;
                case VOL3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL3, 0) != "")
                        {

                            // The ring reading is snapped onto the Vol3 table in the same way.
                            // Vol3 has the same shape as Vol2.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            {
                                m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                    }
                    val = m_Vol3;
                    break;
                case VOL4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL4, 0) != "")
                        {
                            // If ByteRead returns a value outside 0..255, Convert.ToByte throws an
                            // OverflowException, so a bad SMBus result escapes this method.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // Matches the raw code, not the voltage. Example: code 0 is index 35,
                            // where Vol4 holds 105000; code 163 is index 0, holding 70000.
                            pos1 = vt.Vol4ToSMBVal.IndexOf(value);
                            // An unmatched code gives pos1 -1, and m_Vol4 keeps its previous value
                            // rather than being cleared.
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            {
                                m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                    }
                    val = m_Vol4;
                    break;
                case VOL5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL5, 0) != "")
                        {
                            // Multiplying by 100 puts the register value into table scale; setVol
                            // divides by 100 to undo it. Example: 1200 becomes 120000, which is
                            // Vol5 index 60.
                            m_Vol5 = pv3203.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV) * 100;
                            // Unlike VOL1-VOL3, the snapped value is stored first and then looked
                            // up, so pos1 is always a valid index once Vol5 is non-empty.
                            m_Vol5 = vt.Vol5.OrderBy( p => GetVoltageDiscount(m_Vol5, p)).First();
                            pos1 = vt.Vol5.IndexOf(m_Vol5);//VOL5
                        }
                    }
                    val = m_Vol5;
                    break;
                case VOL6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL6, 0) != "")
                        {
                            m_Vol6 = pv3203.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);//VOL6
                        }
                    }
                    val = m_Vol6;
                    break;
                case DRAMREF1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF1, 0) != "")
                        {
                            // DDRRef codes run 254..129 and then 0..127. Example: code 0 is index
                            // 126, holding 250000; code 254 is index 0, holding 124000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            {
                                m_RefVol1 = vt.DDRRef[pos1];
                            }
                        }
                    }
                    val = m_RefVol1;
                    break;
                case DRAMREF2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF2, 0) != "")
                        {
                            // Same code layout as DRAMREF1, so the same raw code gives the same
                            // index and value.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            {
                                m_RefVol2 = vt.DDRRef2[pos1];
                            }
                        }
                    }
                    val = m_RefVol2;	
					break;
                case DRAMREF3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF3, 0) != "")
                        {
                            // DDRRef3 codes run 96..0 and then 129..255. Example: code 96 is index
                            // 0, holding 12000. Codes 97..128 are absent, so they give pos1 -1.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            pos1 = vt.DDRRef3ToSMBVal.IndexOf(value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            {
                                m_RefVol3 = vt.DDRRef3[pos1];
                            }
                        }
                    }
                    val = m_RefVol3;
                    break;
                case DRAMREF4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF4, 0) != "")
                        {
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            {
                                m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        }
                    }
                    val = m_RefVol4;
                    break;
                case DRAMREF5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF5, 0) != "")
                        {
                            // GT offset reading snapped onto DDRRef5, which has the same leading
                            // -1 and 80000..210000 range as Vol2.
                            m_RefVol5 = getGTOffset() ;
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            {
                                m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    val = m_RefVol5;
                    break;
                case DRAMREF6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF6, 0) != "")
                        {
                            // Code 163 is index 0, holding 70000; code 0 is index 35, holding
                            // 105000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            {
                                m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        }
                    }
                    val = m_RefVol6;
                    break;
                case DRAMREF7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF7, 0) != "")
                        {
                            // Code 198 is index 0, holding 80000; code 0 is index 70, holding
                            // 150000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            {
                                m_RefVol7 = vt.DDRRef7[pos1];
                            }
                        }
                    }
                    val = m_RefVol7;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET, 0) != "")
                        {
                            // getVolOffset selectors used per key: GT 0, SA 1, CPU 2, D0 3, GFX 4,
                            // VPP 5. setVol passes the same selectors to setVolOffset, so the two
                            // switches must change together.
                            m_VolOffset1 = getVolOffset(0);
                            // Exact match only. A reading that is not a multiple of 100, or that
                            // lies above 99000, gives pos1 -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);

                        }
                    }
                    val = m_VolOffset1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    val = m_VolOffset2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    val = m_VolOffset3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_D0VOLTAGE0FFSET, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    val = m_VolOffset4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    val = m_VolOffset5;
                    break;

                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VPPVOLTAGE, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    val = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.NCT_GETVOL1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.NCT_GETVOL1, 0) != "")
                        {
                            // A single read with no retry. The field stores the doubled reading,
                            // so 900 is stored as 1800 and returned as 1.8.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR8) * 2;
						}
					}
					val = m_HWVol1 * 100;
					break;
                case (int)SYSTEMINFOR.NCT_GETVOL2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.NCT_GETVOL2, 0) != "")
                        {
                            // At most 7 reads, stopping at the first positive value, as in the
                            // sensor getters above.
                            for (int i = 0; i < 10; i++)
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR29);
                                if (i > 5)
                                {
                                    break;
                                }
                                if (m_HWVol2 > 0)
                                {
                                    break;
                                }
                            }

                        }
                    }
					// The *100 and the final /100000 net to a division by 1000. Example: reading
					// 1050 returns 1.05.
					val = m_HWVol2 * 100;
					break;
				case (int)SYSTEMINFOR.NCT_GETVOL3:
				if (bHWAction)
					{
						if (SystemInfor((int)SYSTEMINFOR.NCT_GETVOL3, 0) != "")
						{
							for (int i = 0; i < 10; i++)
							{
								// The doubling is stored in m_HWVol3 itself, so the cache already
								// holds the scaled value.
								m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR4) * 2;
								if (i > 5)
								{
									break;
								}
								if (m_HWVol3 > 0)
								{
									break;
								}
							}

						}
					}
					val = m_HWVol3 * 100;
					break;
				case (int)SYSTEMINFOR.NCT_GETVOL4:
					if (bHWAction)
					{
						if (SystemInfor((int)SYSTEMINFOR.NCT_GETVOL4, 0) != "")
						{
							for (int i = 0; i < 10; i++)
							{
								m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR5) * 2;
								if (i > 5)
								{
									break;
								}
								if (m_HWVol4 > 0)
								{
									break;
								}
							}

						}
					}
					val = m_HWVol4 * 100;
					break;
				case (int)SYSTEMINFOR.NCT_GETVOL5:
					if (bHWAction)
					{
						if (SystemInfor((int)SYSTEMINFOR.NCT_GETVOL5, 0) != "")
						{
							for (int i = 0; i < 10; i++)
							{
								m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR6);
								if (i > 5)
								{
									break;
								}
								if (m_HWVol5 > 0)
								{
									break;
								}
							}

						}
					}
                    // Here the doubling happens on output and m_HWVol5 keeps the raw reading,
                    // unlike m_HWVol3 and m_HWVol4.
                    val = m_HWVol5 * 2 * 100;
					break;
				case (int)SYSTEMINFOR.NCT_GETVOL6:
					if (bHWAction)
					{
						if (SystemInfor((int)SYSTEMINFOR.NCT_GETVOL6, 0) != "")
						{
							for (int i = 0; i < 10; i++)
							{
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR23);
								if (i > 5)
								{
									break;
								}
								if (m_HWVol6 > 0)
								{
									break;
								}
							}

						}
					}
                    val = m_HWVol6 * 2 * 100;
					break;
				case (int)SYSTEMINFOR.SEC_NCT_GETVOL7:
					if (bHWAction)
					{
						if (SystemInfor((int)SYSTEMINFOR.SEC_NCT_GETVOL7, 0) != "")
						{
							for (int i = 0; i < 10; i++)
							{
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_5659x1_REG.HW_MONITOR29);
								if (i > 5)
								{
									break;
								}
								if (m_HWVol7 > 0)
								{
									break;
								}
							}

						}
					}
					// The *100 * 1000 cancels the final /100000, so the raw reading is returned
					// unscaled. Example: 1050 returns 1050.
					val = m_HWVol7 * 100 * 1000;
					break;
            }
            // For value cases, a table value such as 120000 returns 1.2. For the index cases, val
            // holds the index and the result is index / 100000, so callers read pos1 for those.
            return val / 100000;
        }

        /// <summary>
        /// Returns the default table index for an item. Unknown keys return -1, and a default value
        /// missing from its table also returns IndexOf's -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val = -1;

            switch (Vol)
            {
                case RINGVOLTAGE_MUTIPLIER:
                    float multiplier=0;
                    multiplier = getDefaultRingMutilper(); 
                   // Ratio 0 or 80 picks index 0. Any other ratio is truncated to int before the
                   // lookup, so a fractional ratio can only match a whole-number entry.
                   if (((int)multiplier==0)||((int)multiplier==80)) {
                       val = 0;
                   }
                   else
                   {
                       val = vt.RingRatio.IndexOf((int)multiplier);
                   }
                    break;
                case MUTIPLIER:
                    int RatioLimitLow = 0;
                    int RatioLimitMax = 0;
                    // Uses the maximum non-turbo ratio returned by the CPU service; the minimum is
                    // fetched but not used.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref RatioLimitMax, ref RatioLimitLow);//Max Ratio:Non-Turbo
                    val = vt.Multiplier.IndexOf(RatioLimitMax);
                    break;
                case GTVOLTAGE_MUTIPLIER:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GPU, 0) != "")
                    {
                        int dataBuf = 0;
                        // Reads a different fixed address from the GT cases of getVol, so the
                        // default and current GT ratios come from separate sources.
                        dataBuf = Class_PELRAVELCommService.readMemory(0xFED15998);
                        val = Convert.ToDouble(vt.GPURatio.IndexOf(dataBuf));
                    }
                    break;
                case VOL1:
                    // Vol1 as built starts at 120000, so the default is 180000 at index 600. The
                    // -1 fallback applies only to a table that starts with an Auto entry.
                    int Vol1Val = 180000;
                    if (vt.Vol1[0] < 0) { Vol1Val = -1; }
                    val = vt.Vol1.IndexOf(Vol1Val);
                    break;
                case VOL2:
                    // Vol2 as built starts with -1, so the default becomes -1 and resolves to
                    // index 0.
                    int Vol2Val = 120000;
                    if (vt.Vol2[0]<0) { Vol2Val = -1; }
                    val = vt.Vol2.IndexOf(Vol2Val);
                    break;
                case VOL3:
                    int Vol3Val = 120000;
                    if (vt.Vol3[0]<0) { Vol3Val = -1;}
                    val = vt.Vol3.IndexOf(Vol3Val);
                    break;
                case VOL4:
                    // Code 0 is index 35, where Vol4 holds 105000 (95000 with the alternative CPU
                    // constants).
                    val = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case VOL5:
                    // Vol5 starts at 60000 with 1000 per step, so 120000 is index 60.
                    int Vol5Val =  120000;
                    if (vt.Vol5[0]<0) { Vol5Val = -1; }
                    val = vt.Vol5.IndexOf(Vol5Val);
                    break;
                case VOL6:
                    int Vol6Val =  120000;
                    if (vt.Vol6[0] < 0) { Vol6Val = -1; }
                    val = vt.Vol6.IndexOf(Vol6Val);
                    break;
                case DRAMREF1:
                    // Code 0 is index 126 in DDRRef, holding 250000.
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case DRAMREF2:
                    val = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case DRAMREF3:
                    // Code 0 is index 96 in DDRRef3, holding 60000.
                    val = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case DRAMREF4:
                    val = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case DRAMREF5:
                    // DDRRef5 starts with -1, so the default resolves to index 0.
                    int DRAMRef5 = 100000;
                    if (vt.DDRRef5[0] < 0) { DRAMRef5 = -1; }
                    val = vt.DDRRef5.IndexOf(DRAMRef5);
                    break;
                case DRAMREF6:
                    // Code 0 is index 35 in DDRRef6, holding 105000.
                    val = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case DRAMREF7:
                    // Code 0 is index 70 in DDRRef7, holding 150000.
                    val = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    // All six offset keys share the VolOffset2 lookup. Every offset table as built
                    // starts at 0, so this returns 0.
                    val = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Clears csItem and fills it with display strings for an item's table, returning the table
        /// size. Number formats follow the current culture, so the decimal separator can vary.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int num = 0;
            string tmp;

            switch (Vol)
            {
                case GTVOLTAGE_MUTIPLIER:
                    num = vt.GPURatio.Count<int>();
                    for (int i = 0; i < num; i++)
                    {
                        // GPURatio holds integers, so 23 is shown as "23.0".
                        tmp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case RINGVOLTAGE_MUTIPLIER:
                    num = vt.RingRatio.Count<float>();

                    for (int i = 0; i < num; i++)
                    {
                        // The -1 entry is shown as "Auto"; other ratios use one decimal, so 42
                        // becomes "42.0".
                        if (vt.RingRatio[i] == (-1))
                        {
                            tmp = "Auto";
                        }
                        else
                        {
                            tmp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        }
                        csItem.Insert(i, tmp);
                    }
                    break;
                case MUTIPLIER:
                    num = vt.Multiplier.Count<float>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case FSB_TABLE:
                    num = vt.FSB.Count<float>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case VOL1:
                    num = vt.Vol1.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        // Values are divided by 100000 and shown to four decimals, so 120000
                        // becomes "1.2000". The "Auto" format string has no placeholder, so the
                        // value passed with it does not appear.
                        if (vt.Vol1[i] == (-1)) { tmp = string.Format("Auto", vt.Vol1[i] / 100000.0); }
                        else { tmp = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0); }
                        csItem.Insert(i, tmp);
                    }
                    break;
                case VOL2:
                    num = vt.Vol2.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol2[i] == (-1)) { tmp = string.Format("Auto", vt.Vol2[i] / 100000.0); }
                        else { tmp = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0); }
                        csItem.Insert(i, tmp);
                    }
                    break;
                case VOL3:
                    num = vt.Vol3.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol3[i] == (-1)) { tmp = string.Format("Auto", vt.Vol3[i] / 100000.0); }
                        else { tmp = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0); }
                        csItem.Insert(i, tmp);
                    }
                    break;
                case VOL4:
                    num = vt.Vol4.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        // No Auto check is needed because Vol4, Vol5, Vol6, DDRRef, DDRRef2-4,
                        // DDRRef6 and DDRRef7 contain no -1 entry as built.
                        tmp = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case VOL5:
                    num = vt.Vol5.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case VOL6:
                    num = vt.Vol6.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case DRAMREF1:
                    num = vt.DDRRef.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case DRAMREF2:
                    num = vt.DDRRef2.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case DRAMREF3:
                    num = vt.DDRRef3.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case DRAMREF4:
                    num = vt.DDRRef4.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case DRAMREF5:
                    num = vt.DDRRef5.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.DDRRef5[i] == (-1)) { tmp = string.Format("Auto", vt.DDRRef5[i] / 100000.0); }
                        else { tmp = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0); }
                        csItem.Insert(i, tmp);
                    }
                    break;
                case DRAMREF6:
                    num = vt.DDRRef6.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case DRAMREF7:
                    num = vt.DDRRef7.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    // All six offset keys list VolOffset1, which as built gives 991 items from
                    // "0.0000" to "0.9900".
                    num = vt.VolOffset1.Count<long>();
                    for (int i = 0; i < num; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case (int)SYSTEMINFOR.HWM_THRESHOLD:
                    {
                        // Lists the rpm thresholds built by buildTable: "100 rpm" through "5000
                        // rpm".
                        for (int i = 0; i < csFanThreshold.Count<string>(); i++)
                        {
                            csItem.Insert(i, csFanThreshold[i]);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.NCT_FANNAME:
                case (int)SYSTEMINFOR.NCT_FANNAME2:
                case (int)SYSTEMINFOR.NCT_FANNAME3:
                case (int)SYSTEMINFOR.NCT_FANNAME4:
                case (int)SYSTEMINFOR.NCT_FANNAME5:
                case (int)SYSTEMINFOR.DEF_NCT_FANSPEED4:
                    // Lists the fan duty strings built by buildTable ("100", "75", "50", "25").
                    for(int i = 0 ; i < csFanCtl.Count<string>() ; i++) 
					{
						csItem.Insert(i , csFanCtl[i]);
					}
					break;
            }
            // num holds the table size counted in the table cases above.
            return num;
        }

        /// <summary>
        /// Reads mailbox slot (18, 0) and returns it in table scale. Example: 2048 / 1024 = 2.0,
        /// then (20000 + 5) / 10 truncates to 2000, and *100 gives 200000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long val = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(18, 0, ref value);

            // Readings above 3112 are capped at 3112, which converts to 303900, Vol1 index 1839.
            val = value < 1229 ? 1843 : value > 3112 ? 3112 : value;
            double cnvOffclVol = Convert.ToDouble(val) / 1024;
            // Adding 5 before the truncating division by 10 rounds to the nearest thousandth of
            // the 1024-based value.
            val = (long)(((cnvOffclVol * 10000 + 5) / 10));
            return val * 100;
        }

        /// <summary>
        /// Reads mailbox slot (16, 0). Zero maps to -1, which matches the Auto entry of Vol2. Other
        /// values are clamped to 819..1843, which converts to 80000..180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long val = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData(16, 0, ref value);

            // Example: 1229 / 1024 = 1.2002, then (12002 + 5) / 10 = 1200, and *100 gives 120000.
            // setVol1(120000) writes 1229 back, so the two round-trip.
            val = value == 0 ? -1 : value < 819 ? 819 : value > 1843 ? 1843 : value;
            if (val >= 0)
            {
                double cnvOffclVol = Convert.ToDouble(val) / 1024;
                val = (long)((cnvOffclVol * 10000 + 5) / 10);
            }
            // -1 passes through unscaled, so callers see the Auto marker rather than -100.
            return val >= 0 ? val * 100 : val;
        }

        /// <summary>
        /// Reports whether the entry at pos is at or above its item's upper limit (FSB: outside
        /// 97..103). pos must be a valid index into that item's table. Unknown types return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool val = false;

            switch (Vtype)
            {
                case FSB_TABLE:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                    {
                        val = true;
                    }
                    break;
                case VOL1:
                    // Vol1 index 1100 and above (230000 and up) are flagged.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                    {
                        val = true;
                    }
                    break;
                case VOL2:
                    // The 130000 limit is index 501 because of the leading -1 entry. That -1 entry
                    // never compares as high.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                    {
                        val = true;
                    }
                    break;
                case VOL3:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                    {
                        val = true;
                    }
                    break;
                case VOL4:
                    // Vol4 reaches 130000 at index 60 (code 25) and stays above it to the end.
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                    {
                        val = true;
                    }
                    break;
                case VOL5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                    {
                        val = true;
                    }
                    break;
                case VOL6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                    {
                        val = true;
                    }
                    break;
                case DRAMREF1:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                    {
                        val = true;
                    }
                    break;
                case DRAMREF2:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                    {
                        val = true;
                    }
                    break;
                case DRAMREF3:
                    if (vt.DDRRef3[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                    {
                        val = true;
                    }
                    break;
                case DRAMREF4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                    {
                        val = true;
                    }
                    break;
                case DRAMREF5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                    {
                        val = true;
                    }
                    break;
                case DRAMREF6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                    {
                        val = true;
                    }
                    break;
                case DRAMREF7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                    // GT and CPU offsets both compare VolOffset2 against 5000, so index 50 onward
                    // is flagged.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    // D0, GFX and VPP all compare VolOffset4 against 20000, so index 200 onward is
                    // flagged.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                    {
                        val = true;
                    }
                    break;
            }

            return val;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the table index nearest each upper limit, as ranked
        /// by GetVoltageDiscount. Unknown types leave both refs unchanged, and an empty table makes
        /// First throw.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string val;

            switch (Vtype)
            {
                case FSB_TABLE:
                    // An FSB limit not found in the table falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case VOL1:
                    // The nearest entry is converted to a string and parsed back as a double
                    // before being cast to int. For 230000 the exact entry is at index 1100.
                    val = (vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First()).ToString();
                    int high_1 = (int)Convert.ToDouble(val);
                    // A missing value gives index 0 rather than the last index, unlike the FSB and
                    // offset cases.
                    maxIndex = vt.Vol1.IndexOf(high_1) > -1 ? vt.Vol1.IndexOf(high_1) : 0 ;
                    minIndex = 0;
                    break;
                case VOL2:
                    // The exact 130000 entry in Vol2 is at index 501.
                    int high_2 = (int)(vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First());
                    maxIndex = vt.Vol2.IndexOf(high_2) > -1 ? vt.Vol2.IndexOf(high_2) : 0 ;
                    minIndex = 0;
                    break;
                case VOL3:
                    int high_3 = (int)(vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());
                    maxIndex = vt.Vol3.IndexOf(high_3) > -1 ? vt.Vol3.IndexOf(high_3) : 0 ;
                    minIndex = 0;
                    break;
                case VOL4:
                    // The exact 130000 entry in Vol4 is at index 60.
                    int high_4 = (int)(vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());
                    maxIndex = vt.Vol4.IndexOf(high_4) > -1 ? vt.Vol4.IndexOf(high_4) : 0 ;
                    minIndex = 0;
                    break;
                case VOL5:
                    // The exact 140000 entry in Vol5 is at index 80.
                    int high_5 = (int)(vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());
                    maxIndex = vt.Vol5.IndexOf(high_5) > -1 ? vt.Vol5.IndexOf(high_5) : 0 ;
                    minIndex = 0;
                    break;
                case VOL6:
                    int high_6 = (int)(vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());
                    maxIndex = vt.Vol6.IndexOf(high_6) > -1 ? vt.Vol6.IndexOf(high_6) : 0 ;
                    minIndex = 0;
                    break;
                case DRAMREF1:
                    // The exact 280000 entry in DDRRef is at index 156.
                    int high_7 = (int)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                    maxIndex = vt.DDRRef.IndexOf(high_7) > -1 ? vt.DDRRef.IndexOf(high_7) : 0 ;
                    minIndex = 0;
                    break;
                case DRAMREF2:
                    int high_8 = (int)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());
                    maxIndex = vt.DDRRef2.IndexOf(high_8) > -1 ? vt.DDRRef2.IndexOf(high_8) : 0 ;
                    minIndex = 0;
                    break;
                case DRAMREF3:
                    // The exact 65000 entry in DDRRef3 is at index 106.
                    int high_9 = (int)(vt.DDRRef3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First());
                    maxIndex = vt.DDRRef3.IndexOf(high_9) > -1 ? vt.DDRRef3.IndexOf(high_9) : 0 ;
                    minIndex = 0;
                    break;
                case DRAMREF4:
                    int high_10 = (int)(vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First());
                    maxIndex = vt.DDRRef4.IndexOf(high_10) > -1 ? vt.DDRRef4.IndexOf(high_10) : 0;
                    minIndex = 0;
                    break;
                case DRAMREF5:
                    // The exact 120000 entry in DDRRef5 is at index 401, counting the leading -1.
                    int high_11 = (int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First());
                    maxIndex = vt.DDRRef5.IndexOf(high_11) > -1 ? vt.DDRRef5.IndexOf(high_11) : 0 ;
                    minIndex = 0;
                    break;
                case DRAMREF6:
                    // The exact 130000 entry in DDRRef6 is at index 60.
                    int high_12 = (int)(vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First());
                    maxIndex = vt.DDRRef6.IndexOf(high_12) > -1 ? vt.DDRRef6.IndexOf(high_12) : 0 ;
                    minIndex = 0;
                    break;
                case DRAMREF7:
                    // The exact 165000 entry in DDRRef7 is at index 85.
                    int high_13 = (int)(vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First());
                    maxIndex = vt.DDRRef7.IndexOf(high_13) > -1 ? vt.DDRRef7.IndexOf(high_13) : 0 ;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                    int high_14 = (int)(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First());
                    // Offset items fall back to the last index when not found. The exact 5000
                    // entry is at index 50.
                    maxIndex = vt.VolOffset1.IndexOf(high_14) > -1 ? vt.VolOffset1.IndexOf(high_14) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                    int high_15 = (int)(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First());
                    maxIndex = vt.VolOffset3.IndexOf(high_15) > -1 ? vt.VolOffset3.IndexOf(high_15) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    int high_16 = (int)(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First());
                    maxIndex = vt.VolOffset4.IndexOf(high_16) > -1 ? vt.VolOffset4.IndexOf(high_16) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        #region Build Table

        /// <summary>
        /// Builds 1841 Vol1 entries from 120000 to 304000 in steps of 100. It also builds
        /// VCCINToSMBVal at the same indices, which setVol writes for VOL1.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                // 184000 / 1840 divides exactly, so entry i is 120000 + 100*i; index 600 is
                // 180000.
                vt.Vol1.Add(120000 + (Math.Abs(i * 184000 / 1840)));
                // Integer division groups ten indices per code: indices 0-9 give 71, index 600
                // gives 131 and index 1840 gives 255, which still fits a byte write.
                VCCINToSMBVal.Add(71 + (i / 10));
            }
        }

        /// <summary>
        /// Builds a leading -1 Auto entry, then 1301 entries from 80000 to 210000 in steps of 100.
        /// Index k (k &gt;= 1) holds 80000 + 100*(k - 1).
        /// </summary>
        private void buildVolTable2()
        {
            long CoreVolMax = 1300;
            long CoreVol = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= CoreVolMax; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + (Math.Abs(i * (CoreVol - 80000) / CoreVolMax)));
            }
        }

        private void buildVolTable3()
        {
            long CoreVolMax = 1300;
            long CoreVol = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= CoreVolMax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + (Math.Abs(i * (CoreVol - 80000) / CoreVolMax)));
            }
        }

        /// <summary>
        /// Builds two segments: codes 163 down to 129 give 70000..104000, and codes 0..125 give
        /// 105000..230000, both in steps of 1000. Values rise with index while the codes fall and
        /// then restart at 0.
        /// </summary>
        private void buildVolTable4()
        {
            long DestVol = 163;
            long LowVol = 129;
            long LowVolVal = 70000;
            long HigVolVal = 104000;
            long Vol_34000 = 0;
            long Vol_55000 = 125;
            long Vol_45000 = 105000;
            long Vol_70000 = 230000;
            // ck model need switch Vol4 table
            if (m_CPUName.Contains("Broadwell"))
            {
                // The alternative constants shift both segments down by 10000: 60000..94000 and
                // 95000..220000. The code layout is unchanged.
                DestVol = 163;
                LowVol = 129;
                LowVolVal = 60000;
                HigVolVal = 94000;
                Vol_34000 = 0;
                Vol_55000 = 125;
                Vol_45000 = 95000;
                Vol_70000 = 220000;
            }

            for (int i = (int)DestVol; i >= LowVol; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                // (i - 163) * 34000 / -34 divides exactly, so each code below 163 adds 1000.
                // Example: code 150 gives 83000.
                vt.Vol4.Add(LowVolVal + Math.Abs((i - DestVol) * (HigVolVal - LowVolVal) / (LowVol - DestVol)));
            }

            for (int i = (int)Vol_34000; i <= Vol_55000; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                // 125000 / 125 is exact, so code i gives 105000 + 1000*i.
                vt.Vol4.Add(Vol_45000 + Math.Abs((i - Vol_34000) * (Vol_70000 - Vol_45000) / (Vol_55000 - Vol_34000)));
            }
        }

        /// <summary>
        /// Builds 141 entries from 60000 to 200000 in steps of 1000. The loop stops only when a
        /// step equals high, so high must be low plus a multiple of 1000 or the loop never ends.
        /// </summary>
        private void buildVolTable5()
        {
            long low = 60000;
            long high = 200000;
            long step = 0;

            for (int i = 0; ; i++)
            {
                step = low + 1000 * i;
                vt.Vol5.Add(step);

                if (step.Equals(high))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same range and stop rule as buildVolTable5, with entries at the same indices.
        /// </summary>
        private void buildVolTable6()
        {
            long low = 60000;
            long high = 200000;
            long step = 0;

            for (int i = 0; ; i++)
            {
                step = low + 1000 * i;
                vt.Vol6.Add(step);

                if (step.Equals(high))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Builds 991 entries from 0 to 99000 in steps of 100. The raw list holds the index itself,
        /// and the other five offset builders produce identical shapes.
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
        /// Builds the table for one item key. Ratio tables are built only while empty, FSB is
        /// rebuilt on every call, and each voltage table is built only when its SystemInfor label
        /// is non-empty.
        /// </summary>
        private void buildTable(int Vol)
        {

            switch (Vol)
            {
                case GTVOLTAGE_MUTIPLIER:
                    // The Count == 0 guard makes repeat calls harmless for the ratio tables. The
                    // voltage builders append without clearing, so each of those keys must reach
                    // this method only once.
                    if (vt.GPURatio.Count == 0)
                    {
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;
                case RINGVOLTAGE_MUTIPLIER:
                    if (vt.RingRatio.Count == 0)
                    {
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case MUTIPLIER:
                    if (vt.Multiplier.Count == 0)
                    {
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case FSB_TABLE:
                    // FSB has no emptiness guard, unlike the other ratio tables.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case VOL1:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL1, 0) != "")
                    {
                        buildVolTable1();
                    }
                    break;
                case VOL2:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL2, 0) != "")
                    {
                        buildVolTable2();
                    }
                    break;
                case VOL3:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL3, 0) != "")
                    {
                        buildVolTable3();
                    }
                    break;
                case VOL4:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL4, 0) != "")
                    {
                        buildVolTable4();
                    }
                    break;
                case VOL5:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL5, 0) != "")
                    {
                        buildVolTable5();
                    }
                    break;
                case VOL6:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL6, 0) != "")
                    {
                        buildVolTable6();
                    }
                    break;
                case DRAMREF1:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF1, 0) != "")
                    {
                        buildRefVolTable();
                    }
                    break;
                case DRAMREF2:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF1, 0) != "")
                    {
                        buildRefVolTable2();
                    }
                    break;
                case DRAMREF3:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF1, 0) != "")
                    {
                        buildRefVolTable3();
                    }
                    break;
                case DRAMREF4:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF1, 0) != "")
                    {
                        buildRefVolTable4();
                    }
                    break;
                case DRAMREF5:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF5, 0) != "")
                    {
                        buildRefVolTable5();
                    }
                    break;
                case DRAMREF6:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF6, 0) != "")
                    {
                        buildRefVolTable6();
                    }
                    break;
                case DRAMREF7:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF7, 0) != "")
                    {
                        buildRefVolTable7();
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET, 0) != "")
                    {
                        buildVolOffsetTable1();
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET, 0) != "")
                    {
                        buildVolOffsetTable2();
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET, 0) != "")
                    {
                        buildVolOffsetTable3();
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_D0VOLTAGE0FFSET, 0) != "")
                    {
                        buildVolOffsetTable4();
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET, 0) != "")
                    {
                        buildVolOffsetTable5();
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VPPVOLTAGE, 0) != "")
                    {
                        buildVolOffsetTable6();
                    }
                    break;
                case (int)SYSTEMINFOR.HWM_THRESHOLD:
                    {
                        string tmp;
                        // Builds 50 entries from "100 rpm" to "5000 rpm" in steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            tmp = (i * 100) + " rpm";
                            csFanThreshold.Add(tmp);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.NCT_FANNAME:
                case (int)SYSTEMINFOR.NCT_FANNAME2:
                    // Either fan-name key appends the same four duty strings to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds 126 entries for codes 254..129 (124000..249000) and 128 entries for codes 0..127
        /// (250000..377000), all 1000 apart.
        /// </summary>
        private void buildRefVolTable()
        {
            int BCLKVolMax = 254;

            for (; BCLKVolMax >= 129; BCLKVolMax--)
            {
                vt.DDRRefToSMBVal.Add(BCLKVolMax);
                // (code - 254) * 125000 / -125 is an exact 1000 per code. Example: code 200 gives
                // 124000 + 54000 = 178000.
                vt.DDRRef.Add((250000 - 126000) + Math.Abs((BCLKVolMax - 254) * 125000 / (129 - 254)));
            }

            for (BCLKVolMax = 0; BCLKVolMax <= 127; BCLKVolMax++)
            {
                vt.DDRRefToSMBVal.Add(BCLKVolMax);
                vt.DDRRef.Add(250000 + Math.Abs(BCLKVolMax * 127000 / 127));
            }
        }

        private void buildRefVolTable2()
        {
            int BCLKVolMax = 254;

            for (; BCLKVolMax >= 129; BCLKVolMax--)
            {
                // Codes 129..254 fit a byte, so the byte cast leaves them unchanged.
                vt.DDRRef2ToSMBVal.Add((int)((byte)BCLKVolMax));
                vt.DDRRef2.Add((250000 - 126000) + Math.Abs((BCLKVolMax - 254) * 125000 / (129 - 254)));
            }

            for (BCLKVolMax = 0; BCLKVolMax <= 127; BCLKVolMax++)
            {
                vt.DDRRef2ToSMBVal.Add(BCLKVolMax);
                vt.DDRRef2.Add(250000 + Math.Abs(BCLKVolMax * 127000 / 127));
            }
        }


        /// <summary>
        /// Builds 97 entries for codes 96..0 (12000..60000) and 127 entries for codes 129..255
        /// (60500..123500), in steps of 500. Codes 97..128 have no entry.
        /// </summary>
        private void buildRefVolTable3()
        {
            int count1 = 500;
            int BCLKVolMax;

            for (BCLKVolMax = 96; BCLKVolMax >= 0; BCLKVolMax--)
            {
                vt.DDRRef3ToSMBVal.Add((int)((byte)BCLKVolMax));
                vt.DDRRef3.Add(12000 + (96 - BCLKVolMax) * count1);
            }
            
            for (BCLKVolMax = 129; BCLKVolMax <= 255; BCLKVolMax++)
            {
                vt.DDRRef3ToSMBVal.Add((int)((byte)BCLKVolMax));
                // 54500 + 6000 places code 129 at 60500, only 500 above code 0's 60000, so the two
                // segments join without a gap in value.
                vt.DDRRef3.Add(54500 + 6000 + (BCLKVolMax - 129) * count1);
            }
        }

        private void buildRefVolTable4()
        {
            int count1 = 500;
            int BCLKVolMax;

            for (BCLKVolMax = 96; BCLKVolMax >= 0; BCLKVolMax--)
            {
                vt.DDRRef4ToSMBVal.Add((int)((byte)BCLKVolMax));
                vt.DDRRef4.Add(12000 + (96 - BCLKVolMax) * count1);
            }

            for (BCLKVolMax = 129; BCLKVolMax <= 255; BCLKVolMax++)
            {
                vt.DDRRef4ToSMBVal.Add((int)((byte)BCLKVolMax));
                vt.DDRRef4.Add(54500 + 6000 + (BCLKVolMax - 129) * count1);
            }
        }

        /// <summary>
        /// Builds the same shape as Vol2: a leading -1 Auto entry, then 80000..210000 in steps of
        /// 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long CoreVolMax = 1300;
            long CoreVol = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= CoreVolMax; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + (Math.Abs(i * (CoreVol - 80000) / CoreVolMax)));
            }
        }

        /// <summary>
        /// Builds codes 163..129 as 70000..104000 and codes 0..127 as 105000..232000, in steps of
        /// 1000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int BCLKVolMax = 163;

            for (; BCLKVolMax >= 129; BCLKVolMax--)
            {
                vt.DDRRef6ToSMBVal.Add(BCLKVolMax);
                vt.DDRRef6.Add(70000 + Math.Abs((BCLKVolMax - 163) * 34000 / (129 - 163)));
            }

            for (BCLKVolMax = 0; BCLKVolMax <= 127; BCLKVolMax++)
            {
                vt.DDRRef6ToSMBVal.Add(BCLKVolMax);
                vt.DDRRef6.Add(105000 + Math.Abs(BCLKVolMax * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds codes 198..129 as 80000..149000 and codes 0..80 as 150000..230000, in steps of
        /// 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            int BCLKVolMax = 198;
            for (; BCLKVolMax >= 129; BCLKVolMax--)
            {
                vt.DDRRef7ToSMBVal.Add(BCLKVolMax);
                vt.DDRRef7.Add(80000 + Math.Abs((BCLKVolMax - 198) * 69000 / (129 - 198)));
            }

            for (BCLKVolMax = 0; BCLKVolMax <= 80; BCLKVolMax++)
            {
                vt.DDRRef7ToSMBVal.Add(BCLKVolMax);
                vt.DDRRef7.Add(150000 + Math.Abs(BCLKVolMax * 80000 / 80));
            }
        }
        #endregion
        /// <summary>
        /// Applies the table entry at index pos for one item, writing either its value or its raw
        /// code. pos must be valid for that table, and items with an empty SystemInfor label are
        /// skipped.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int cur;
            switch (Vol)
            {
                case RINGVOLTAGE_MUTIPLIER:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_RING, 0) != "")
                    {
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case VOL1:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL1, 0) != "")
                    {
                        // setSVIDVol receives the table value, then three SMBus writes follow to
                        // the device and register that the VOL1_SLV/VOL1_PORT enum pair holds, as
                        // literals. The 218 write carries the code for this index.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite(0x8A, 212, 0x21);
                        Class_MSISMBService.ByteWrite(0x8A, 214, 3);
                        // Relies on VCCINToSMBVal having been appended in step with Vol1, so the
                        // same pos selects the matching code.
                        Class_MSISMBService.ByteWrite(0x8A, 218, VCCINToSMBVal[pos]);
                    }
                    break;
                case VOL2:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL2, 0) != "")
                    {
                        // VOL2 goes to the mailbox through setVol1 with the table value. The
                        // leading -1 entry is sent as 0.
                        setVol1((int)vt.Vol2[pos]);
                    }
                    break;
                case VOL3:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL3, 0) != "")
                    {
                        setRingVol((int)vt.Vol3[pos]);
                    }
                    break;
                case VOL4:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL4, 0) != "")
                    {
                        // Writes the raw code, not the voltage. Example: pos 35 writes code 0,
                        // which displays as 1.0500.
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case VOL5:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL5, 0) != "")
                    {
                        cur = 0;
                        // Reads the hardware first so cur holds the current Vol5 index to step
                        // from.
                        getVol(VOL5, ref cur, true);
                        if (pos >= cur)
                        {
                            for (; ;)
                            {
                                // Moves at most 5 indices (5000 in table scale) per write.
                                // Example: from cur 10 to pos 22 it writes 15, 20 and then 22.
                                cur = pos > cur + 5 ? (cur + 5) : pos;
                                // Dividing by 100 undoes getVol's *100. Example: 120000 is written
                                // as 1200.
                                pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)(vt.Vol5[cur] / 100));

                                if (pos == cur) { break; }
                            }
                        }
                        else
                        {
                            for (; ;)
                            {
                                // Downward steps mirror the upward ones. Example: from 30 to 18 it
                                // writes 25, 20 and then 18.
                                cur = pos < cur - 5 ? (cur - 5) : pos;
                                pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)(vt.Vol5[cur] / 100));

                                if (pos == cur) { break; }
                            }
                        }
                    }
                    break;
                case VOL6:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VOL6, 0) != "")
                    {
                        cur = 0;
                        // Same stepped write as VOL5, using the VOL6 device and table.
                        getVol(VOL6, ref cur, true);
                        if (pos >= cur)
                        {
                            for (; ;)
                            {
                                cur = pos > cur + 5 ? (cur + 5) : pos;
                                pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)(vt.Vol6[cur] / 100));

                                if (pos == cur) { break; }

                            }
                        }
                        else
                        {
                            for (;;)
                            {
                                cur = pos < cur - 5 ? (cur - 5) : pos;
                                pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)(vt.Vol6[cur] / 100));

                                if (pos == cur) { break; }

                            }
                        }
                    }
                    break;
                case DRAMREF1:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF1, 0) != "")
                    {
                        // Writes the DDRRef raw code for pos. Example: pos 126 writes code 0,
                        // which displays as 2.5000.
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case DRAMREF2:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF2, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case DRAMREF3:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF3, 0) != "")
                    {
                        // Example: pos 0 writes code 96, which displays as 0.1200.
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case DRAMREF4:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF4, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case DRAMREF5:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF5, 0) != "")
                    {
                        // DDRRef5 goes to the mailbox through setGTVol. The leading -1 entry is
                        // sent as 0.
                        setGTVol((int)vt.DDRRef5[pos]);
                    }
                    break;
                case DRAMREF6:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF6, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case DRAMREF7:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_DRAMREF7, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET, 0) != "")
                    {
                        // Offset selectors match those in getVol: GT 0, SA 1, CPU 2, D0 3, GFX 4,
                        // VPP 5.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET, 0) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET, 0) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_D0VOLTAGE0FFSET, 0) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET, 0) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    if (SystemInfor((int)MB_X99.SYSTEMINFOR.NB_VPPVOLTAGE, 0) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a table value to the mailbox form and writes it to slot (17, 0); negative
        /// values are written as 0. Example: 120000 * 1024 / 10000 = 12288, then (12288 + 5) / 10 =
        /// 1229.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(17, 0, pos < 0 ? 0 : ((int)(pos * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion as setVol1, written to slot (17, 2). The largest table value, 210000,
        /// times 1024 still fits in an int.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 2, Vol < 0 ? 0 : ((int)(Vol * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion as setVol1, written to slot (17, 1).
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 1, Vol < 0 ? 0 : ((int)(Vol * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Returns the display label or flag for an info key. An empty string means the item is
        /// hidden, and getVol, setVol and buildTable all skip hardware work for it. Unknown keys
        /// return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string val = "";
            byte value=0;

            switch (info)
            {
                // Vendor, model and ID entries are fixed strings, except for the two ID cases,
                // which return sMB.
                case (int)SYSTEMINFOR.NB_GEN_INFO:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.NB_GEN_ID:
                    val = sMB;
                    break;
                case (int)SYSTEMINFOR.SEC_NB_GEN_INFO:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.SEC_NB_GEN_ID:
                    val = sMB;
                    break;
                case (int)SYSTEMINFOR.NB_GEN_VENDOR:
                    val = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.NB_GEN_MODEL:
                    val = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.NB_RING:
                    // Hidden while CPU.LockMailBox() returns true. Otherwise it is shown only when
                    // the last Multiplier entry equals 80, so Multiplier must already be built.
                    val = CPU.LockMailBox() ? "" : vt.Multiplier[(vt.Multiplier.Count) - 1].Equals(80) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.NB_MUTIPLIER:
                    // Shown unless the CPU has more than 8 cores and CPU.BoolKsku() returns false.
                    val = !((m_CoreNo > 8) && !CPU.BoolKsku()) ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.NB_MUTIPLIER_DEFAULT:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.NB_MUTIPLIER_OC_DEPENDENCY:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.NB_FSB:
                    val = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.NB_FSB_DEFAULT:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.NB_FSB_OC_DEPENDENCY:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.NB_VOL1:
                    val = "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.NB_VOL2:
                    val = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.NB_VOL3:
                    val = "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.NB_VOL4:
                    val = "CPU VCCIO voltage";
                    break;
                case (int)SYSTEMINFOR.NB_VOL5:
                    val = "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.NB_VOL6:
                    val = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.NB_VOL7:
                    val = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.NB_DRAMREF1:
                    val = "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.NB_DRAMREF2:
                    val = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.NB_DRAMREF3:
                    val = "DRAM VREF CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.NB_DRAMREF4:
                    val = "DRAM VREF CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.NB_DRAMREF5:
                    // An empty label here turns off DRAMREF5 building, reading and writing.
                    val = "";
                    break;
                case (int)SYSTEMINFOR.NB_DRAMREF6:
                    val = "PCH 1.05 voltage";
                    break;
                case (int)SYSTEMINFOR.NB_DRAMREF7:
                    val = "PCH 1.5 voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GTSVIDVOLTAGEOFFSET:
                    val = "CPU Core voltage offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_CPUSVIDVOLTAGEOFFSET:
                    val = "Ring voltage offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_SYSAGENTVOLTAGEOFFSET:
                    // SA and VPP offsets are hidden by their empty labels.
                    val = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_D0VOLTAGE0FFSET:
                    val = "SA voltage offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_GFXVOLTAGEOFFSET:
                    // Labelled only when m_CPUName contains the checked substring, the same test
                    // that picks buildVolTable4's alternative constants.
                    val = m_CPUName.Contains("Broadwell") ? "IO Analog voltage offset" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_VPPVOLTAGE:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.NCT_GETVOL1:
                    val = "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.NCT_GETVOL2:
                    val = "CPU VCCIO voltage";
                    break;
				case (int)SYSTEMINFOR.NCT_GETVOL3:
					val = "DRAM CH_A/B voltage";
					break;
				case (int)SYSTEMINFOR.NCT_GETVOL4:
					val = "DRAM CH_C/D voltage";
					break;
				case (int)SYSTEMINFOR.NCT_GETVOL5:
					val = "DRAM VPP CH_A/B voltage";
					break;
				case (int)SYSTEMINFOR.NCT_GETVOL6:
					val = "DRAM VPP CH_C/D voltage";
					break;
				case (int)SYSTEMINFOR.SEC_NCT_GETVOL7:
					val = "";
					break;
				case (int)SYSTEMINFOR.HWM_THRESHOLD:
					val = "";
					break;
                case (int)SYSTEMINFOR.NCT_FANNAME:
                    val = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.NCT_FANNAME2:
                    val = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.NCT_FANNAME3:
                    val = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.NCT_FANNAME4:
                    val = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.NCT_FANNAME5:
                    val = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.DEF_NCT_FANSPEED4:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.NCT_FANIC1:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.NCT_FANIC2:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.NCT_FANIC3:
                    val = "1";
                    break;
                case (int)SYSTEMINFOR.NCT_FANCONTROLLER:
                    val = "CPU";
                    break;
                case (int)SYSTEMINFOR.NCT_FANCONTROLLER2:
                    val = "System";
                    break;
                case (int)SYSTEMINFOR.NCT_FANCONTROLLER3:
                    val = "";
                    break;
                case (int)SYSTEMINFOR.ONBOARD_PHY:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.ONBOARD_WIFI:
                    // Empty when the WMI product string contains the checked substring; otherwise
                    // a fixed vendor name.
                    val = (Class_MSIWMIService.get_MotherBoardProduct()).Contains("SLI") ? "" : "Intel";
                    break;
                case (int)SYSTEMINFOR.VGA_GEN_INFO:
                    val = "Realtek";
                    break;
                case (int)SYSTEMINFOR.NB_AUTO_OC_FLAG:
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Tests bit 7: 0x80 and above give "1". Convert.ToByte throws an
                    // OverflowException if the value is outside 0..255.
                    val = (value >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NB_AUTO_OC_POST:
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 before shifting. Example: 0x4C & 0x40 = 0x40, and shifting right
                    // by 6 gives 1, so "1" is returned.
                    value &= 0x40;
                    val = (value >> 6) == 1 ? "1" : "";
                    break;
            }
            return val;
        }
        #endregion
        /// <summary>
        /// Key passed to readMSR. It lies in its own range apart from the 19300000 and 19400000 key
        /// blocks in this class.
        /// </summary>
        public static class MSRAddress
        {
            public const int MSR_IA32_PERF_STATUS = 19500000;
        }
        /// <summary>
        /// Keys passed to hw_GetnVolt, numbered consecutively from 19400000. The monitor number in
        /// each name and its key value are unrelated.
        /// </summary>
        public static class HW_5659x1_REG
        {
            public const int HW_MONITOR28 = 19400000;
            public const int HW_MONITOR21 = 19400001;
            public const int HW_MONITOR19 = 19400002;
            public const int HW_MONITOR22 = 19400003;
            public const int HW_MONITOR8 = 19400004;
            public const int HW_MONITOR29 = 19400005;
            public const int HW_MONITOR4 = 19400006;
            public const int HW_MONITOR5 = 19400007;
            public const int HW_MONITOR6 = 19400008;
            public const int HW_MONITOR23 = 19400009;
        }
        public static class MB_X99
        {
            /// <summary>
            /// Members after NB_GPU take consecutive values, for example NB_VOL1 = 19300002 and
            /// NB_VPPVOLTAGE = 19300020. Inserting a member shifts every later value.
            /// </summary>
            public enum SYSTEMINFOR
            {
                NB_GPU = 19300000,
                NB_RING,
                NB_VOL1,
                NB_VOL2,
                NB_VOL3,
                NB_VOL4,
                NB_VOL5,
                NB_VOL6,
                NB_DRAMREF1,
                NB_DRAMREF2,
                NB_DRAMREF3,
                NB_DRAMREF4,
                NB_DRAMREF5,
                NB_DRAMREF6,
                NB_DRAMREF7,
                NB_GTSVIDVOLTAGEOFFSET,
                NB_CPUSVIDVOLTAGEOFFSET,
                NB_SYSAGENTVOLTAGEOFFSET,
                NB_D0VOLTAGE0FFSET,
                NB_GFXVOLTAGEOFFSET,
                NB_VPPVOLTAGE
            }
        }
        // item keys of this board
        private const int VOL6 = 51000;
        /// <summary>
        /// Item keys 51000..51017 appear as case labels alongside Mainboard.SYSTEMINFOR casts in
        /// the same switches. Any clash between the two sets becomes a duplicate case label, which
        /// will not compile.
        /// </summary>
        private const int VOL5 = 51001;
        private const int DRAMREF1 = 51002;
        private const int DRAMREF2 = 51003;
        private const int DRAMREF3 = 51004;
        private const int DRAMREF4 = 51005;
        private const int DRAMREF5 = 51006;
        private const int DRAMREF6 = 51007;
        private const int DRAMREF7 = 51008;
        private const int VOL1 = 51009;
        private const int VOL2 = 51010;
        private const int VOL3 = 51011;
        private const int VOL4 = 51012;
        private const int RINGVOLTAGE_MUTIPLIER = 51013;
        private const int FSB_TABLE = 51014;
        private const int GTVOLTAGE_MUTIPLIER = 51015;
        private const int MUTIPLIER = 51016;
        private const int GTVOLTAGE = 51017;
    }
}
