/*
 * Implements the board-specific layer for one mainboard: it builds lookup tables that pair each
 * selectable voltage with the raw register code that produces it, then uses them to read current
 * settings back from SMBus regulators, BIOS settings and Super I/O sensors, and to write new ones.
 * The constructor fills every table in parallel through buildTable. getVolCount, getVolDefault and
 * getWarningLevel expose the tables as display strings and indexes, getVol turns hardware codes
 * into table positions, and setVol turns a position back into register writes. Voltages are stored
 * as longs scaled by 100000, so 91250 is shown as 0.9125. An empty string from SystemInfor marks
 * an item as absent and switches off its voltage reads, writes and table builds.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Derives from Mainboard and works on inherited state: the vt table lists, the cached m_
    /// readings, csFanCtl, csFanThreshold, read_INI, sMB and bFirstGetVol. Each vt voltage list
    /// with a matching ToSMBVal list is kept index-aligned, so position p in the value list and
    /// position p in the code list describe the same setting. Every reader and writer below relies
    /// on that pairing, so both lists must always grow together.
    /// </summary>
    class MS7A38_4 : Mainboard
    {
        /// <summary>
        /// Holds the SMBus slave address (_SLV) and register (_PORT) for each regulator channel,
        /// cast to byte at each call. Several names share a value; VOL1_SLV and VOL2_SLV are both
        /// 0x40, so the writes to register 0x53 that SetVCore makes through VOL2_SLV reach the same
        /// device that holds the core voltage register.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,

            VOL1_SLV = 0x40,                    //S15P8000#R
            /// <summary>
            /// Register holding the core voltage code; the bit that tells Auto from a manual value
            /// sits in register 0x00 of the same device.
            /// </summary>
            VOL1_PORT = 0x13,

            VOL2_SLV = 0x40,                    //S38P0200#R
            /// <summary>
            /// Lives on the same 0x40 device as VOL1_PORT; its Auto/manual bit is in register 0x20
            /// instead.
            /// </summary>
            VOL2_PORT = 0x32,                   //Lower

            VOL3_SLV = 0x26,                    //S15P8000#B
            /// <summary>
            /// VOL3 and VOL4 share slave 0x26 with registers 0x01 and 0x03, and REFVOL10 repeats
            /// the VOL3 pair.
            /// </summary>
            VOL3_PORT = 0x01,

            VOL4_SLV = 0x26,                    //S38P0200#B
            VOL4_PORT = 0x03,                   //Lower

            VOL5_SLV = 0x50,                    //S15P8000#V
            VOL5_PORT = 0x02,

            /// <summary>
            /// VOL6 and REFVOL6 use 0xFF for both address and register; Vol6 readings come from
            /// hw_getVRAM rather than from this pair.
            /// </summary>
            VOL6_SLV = 0xFF,                    //RA0P0190, CPU, Dynamic
            VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x22,                 //S15P8000#RA
            /// <summary>
            /// The reference channels read and written by getVol and setVol sit on slaves 0x22 and
            /// 0x24, two registers on each.
            /// </summary>
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 0x22,                 //S15P8000#RD
            REFVOL2_PORT = 0x03,

            REFVOL3_SLV = 0x24,                 //S15P8000#BA
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 0x24,                 //S15P8000#BD
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0x20,                 //S15P8000#TwoPhase, Full field                             Memory Try It!
            REFVOL5_PORT = 0x03,

            REFVOL6_SLV = 0xFF,                 //N/A
            REFVOL6_PORT = 0xFF,

            REFVOL7_SLV = 0x26,                 //S38P0200#BA,
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,                 //S15P8000#TwoPhase
            REFVOL8_PORT = 0x03,

            REFVOL9_SLV = 0x2a,                 //S15P5760#TwoPhase, Split field                            Memory Try It!
            REFVOL9_PORT = 0x03,

            REFVOL10_SLV = 0x26,                //S15P8000#B
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5c,

            HW_MONITOR3 = 0x5a,
        }

        /// <summary>
        /// Limits in the same scaled units as the voltage tables, so Vol1_Upper 145000 is shown as
        /// 1.4500. IsWarningLevel compares table values against the _Upper entries, and
        /// getWarningLevel uses them to pick boundary indexes; FSB_Lower and FSB_Upper are looked
        /// up as float values in vt.FSB instead.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 146000,
            Vol4_Lower = 0,
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,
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
        }

        /// <summary>
        /// Copied into the Device string in the GPU branch of getVol after getCMOSFunc has filled
        /// it, so the value held here decides between parsing a fixed MHz text and asking
        /// getIGDFrequency.
        /// </summary>
        string GPUEngine = "";

        /// <summary>
        /// Opens the config reader first, because getVol and setVol later use read_INI to record
        /// whether the core voltage was set by this program. All lookup tables are built here, so
        /// every other member can assume they exist.
        /// </summary>
        public MS7A38_4()
        {
            byte fanMode;
            // The path is built from strWindir; the VOL/CPU key that setVol writes into this file
            // is what getVol reads back.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            //parallel for loop with int values as parameters
            Parallel.For((int)SYSTEMINFOR.BUILD_GPURATIO, 32, i =>
                {
                    // Parallel.For runs buildTable once for every integer from BUILD_GPURATIO up
                    // to 31, on pool threads in no fixed order, and returns only when all of them
                    // have finished. Each voltage builder writes only its own vt lists, which lets
                    // them run side by side.
                    Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);

                    this.buildTable(i);
                });

            // Reads the fan mode byte for the CPU fan bank; only its low four bits matter below.
            fanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);

            // Low nibble 0x2 sets nCPUtemp to 145 and 0x8 sets it to 9; any other mode leaves
            // nCPUtemp at its inherited value.
            switch ((byte)((uint)fanMode & 0x0f))
            {
                case 0x2:
                    nCPUtemp = 145;
                    break;
                case 0x8:
                    nCPUtemp = 9;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Retrieves the DRAM Frequency (Speed shown in (CTRL+F)) 
        /// </summary>
        /// <param name="ratio">DRAM Ratio(MEMCLK/BCLK)</param>
        /// <param name="blck">CPUClock input from the user</param>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Returns the DRAM speed as an int truncated from a double, and also overwrites ratio
            // through the ref parameter with the multiplier matched below. Two formulas appear:
            // the 10000 form gives ratio * 2 * blck, and the 13333 form gives (ratio * 2 * 13333 +
            // 5) * blck / 10000. At blck 100 a ratio of 8 gives 1600 on the first form and 2133 on
            // the second.
            int frequency = 0;

            //If the processor is a Bristol Ridge platform, as outlined in the BIOS:
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // Processor names containing "Bristol" take this branch, which reads the memory
                // clock code from PCI configuration space; every other name takes the SMU path
                // further down.
                uint[] result = new uint[4];

                // CPUID leaf 1 fills result; the first word, masked, is compared with four fixed
                // values to set type to 1 through 4, or 0 when none match. Only whether type
                // equals 2 changes what follows.
                Class_MSICPUService.CPUID(ref result, 1);

                int type = 0;
                uint cpu_type = 0;

                // If no array comes back, cpu_type stays 0, so type stays 0 and the non-type-2
                // path is used.
                if (result != null)
                    cpu_type = result[0] & 0x00FF0FF0;

                // The mask 0x00FF0FF0 clears bits 0 to 3, 12 to 15 and 24 to 31 before each
                // comparison.
                if (cpu_type == 0x00610F00)
                    type = 1;
                else if (cpu_type == 0x00610F30)
                    type = 2;
                else if (cpu_type == 0x00630F00 || cpu_type == 0x00630F80)
                    type = 3;
                else if (cpu_type == 0x00700F00)
                    type = 4;

                // Reads register 0x10c, keeps only bits 3 to 7 (data & 0xF8) and writes it back,
                // so its low three bits are zero before the code at 0x94 is read; data keeps this
                // masked value for the retry below.
                uint data = Class_PELRAVELCommService.readPCICFG((uint)0, 1, 24, 0x10c, false);
                data = data & 0xF8;
                Class_PELRAVELCommService.writePCICFG((uint)0, 1, 24, 0x10c, data, false);

                uint vco_index = 0;
                vco_index = Class_PELRAVELCommService.readPCICFG((uint)0, 2, 24, 0x94, false);
                // Only the low five bits of the read form the code matched in the switch.
                vco_index = vco_index & 0x1f;

                // A code of zero triggers one retry: the low bits of 0x10c are set to 1 for type
                // 2, or to 3 for any other type, and the code is read again, from 0x194 for type 2
                // and from 0x94 otherwise. A second zero has no case below, so the method returns
                // 0.
                if (vco_index == 0)
                {
                    if (type == 2)
                    {
                        data = data | 0x00000001;
                        Class_PELRAVELCommService.writePCICFG((uint)0, 1, 24, 0x10c, data, false);
                        vco_index = Class_PELRAVELCommService.readPCICFG((uint)0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        data = data | 0x00000003;
                        Class_PELRAVELCommService.writePCICFG((uint)0, 1, 24, 0x10c, data, false);
                        vco_index = Class_PELRAVELCommService.readPCICFG((uint)0, 2, 24, 0x94, false);
                    }

                    vco_index = vco_index & 0x1f;
                }

                // Any exception while computing sets the result to 0 instead of reaching the
                // caller.
                try
                {
                    // Codes without a case, including zero, return 0 in this branch and leave
                    // ratio at the caller's value.
                    switch (vco_index)
                    {
                        case 0x02:
                            ratio = 1;
                            // Example at blck 100: 1 * 2 * 10000 * 100 / 10000 = 200.
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 10000) * (blck)) / 10000.0);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            // Example at blck 100: 2.5 * 2 * 13333 + 5 = 66670, times 100 and
                            // divided by 10000 gives 666.7, truncated to 666.
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 13333) + 5) * (blck) / 10000.0);
                            break;
                        case 0x06:
                            ratio = 4;
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 10000) * (blck)) / 10000.0);
                            break;
                        case 0x0A:
                            ratio = 4;
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 13333) + 5) * (blck) / 10000.0);
                            break;
                        case 0x0E:
                            ratio = 5;
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 13333) + 5) * (blck) / 10000.0);
                            break;
                        case 0x12:
                            ratio = 8;
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 10000) * (blck)) / 10000.0);
                            break;
                        case 0x16:
                            ratio = 7;
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 13333) + 5) * (blck) / 10000.0);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            // Fractional ratios can also use the 10000 form: at blck 100, ratio
                            // 10.5 gives 10.5 * 2 * 100 = 2100.
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 10000) * (blck)) / 10000.0);
                            break;
                        case 0x1A:
                            ratio = 8;
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 13333) + 5) * (blck) / 10000.0);
                            break;
                        case 0x1F:
                            ratio = 12;
                            frequency = (int)System.Convert.ToDouble((((ratio) * 2 * 10000) * (blck)) / 10000.0);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    frequency = 0;
                }
            }
            else
            {
                // Reads the memory clock code from SMU address 0x50200, keeping its low seven
                // bits; if that yields zero, address 0x150200 is tried once. Whatever the second
                // read gives, including zero, goes to the switch.
                uint DRAM_FREQUENCY = 0;
                DRAM_FREQUENCY = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;

                if (DRAM_FREQUENCY == 0)
                    DRAM_FREQUENCY = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;

                try
                {
                    // Codes come in two families, the 10000 form giving ratio * 2 * blck and the
                    // 13333 form for the rest. Example at blck 100: code 0x2C sets ratio 11 and
                    // gives (11 * 2 * 13333 + 5) * 100 / 10000 = 2933.31, truncated to 2933; code
                    // 0x30 sets ratio 16 and gives 3200.
                    switch (DRAM_FREQUENCY)
                    {
                        case 0x14:
                            ratio = 5;
                            // Example at blck 100: (5 * 2 * 13333 + 5) * 100 / 10000 = 1333.35,
                            // truncated to 1333.
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x18:
                            ratio = 8;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x1C:
                            ratio = 7;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x20:
                            ratio = 8;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x24:
                            ratio = 12;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x28:
                            ratio = 10;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            // Quarter ratios use the 13333 form: (10.25 * 2 * 13333 + 5) * 100 /
                            // 10000 = 2733.315 at blck 100, giving 2733.
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2A:
                            ratio = 14;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2C:
                            ratio = 11;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2D:
                            ratio = 15;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x30:
                            ratio = 16;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x33:
                            ratio = 17;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x34:
                            ratio = 13;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x36:
                            ratio = 18;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x38:
                            ratio = 14;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x39:
                            ratio = 19;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3C:
                            ratio = 20;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3F:
                            ratio = 21;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000.0);
                            break;
                        default:
                            // Any code without a case, including zero from both reads, is treated
                            // as ratio 8 on the 13333 form, so at blck 100 this branch returns
                            // 2133 rather than 0.
                            ratio = 8;
                            frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                    }
                }
                catch
                {
                    // ratio may already have been overwritten by the matched case when this catch
                    // runs.
                    frequency = 0;
                }
            }

            return frequency;
        }

        /// <summary>
        /// This method retrieves the amount of count of values inside of the selected voltage 
        /// </summary>
        /// <param name="Vol">Enum value of the type of info we should receive</param>
        /// <param name="csItem">List of all values as strings</param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem, then fills it with one display string per entry of the table chosen
            // by Vol, in table order, and returns that table's length. Because i counts up from 0,
            // each Insert(i, s) appends. Vol values with no case leave csItem empty and return 0.
            csItem.Clear();
            int cnt = 0;
            string s = null;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.BUILD_GPURATIO:
                    // GPU ratios are shown with one decimal, CPU multipliers with two and bus
                    // speeds with one, all without scaling.
                    cnt = (vt.GPURatio).Count();
                    
							for (int i = 0; i < cnt; i++)
							{
								s = string.Format("{0:0.0}", vt.GPURatio[i]);
								csItem.Insert(i, s);
							}

							break;
                case (int)SYSTEMINFOR.CPUClock:
                    cnt = (vt.Multiplier).Count();

							for (int i = 0; i < cnt; i++)
							{
								s = string.Format("{0:0.00}", vt.Multiplier[i]);
								csItem.Insert(i, s);
							}

							break;
                case (int)SYSTEMINFOR.BusSpeed:
                    cnt = (vt.FSB).Count();
							
					for (int i = 0; i < cnt; i++)
					{
						s = string.Format("{0:0.0}", vt.FSB[i]);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.Vol1:
                    cnt = (vt.Vol1).Count();

					for (int i = 0; i < cnt; i++)
					{
						// An entry of -1 is the Auto slot and is shown as the localized m_Auto
						// text instead of a number; others are divided by 100000.0 and shown with
						// four decimals, so 91250 becomes 0.9125.
						if (vt.Vol1[i] == -1)
									s = string.Format(System.Windows.Application.Current.FindResource("m_Auto").ToString());
						else
							s = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.Vol2:
                    cnt = (vt.Vol2).Count();

					for (int i = 0; i < cnt; i++)
					{
						if (vt.Vol2[i] == -1)
									s = string.Format(System.Windows.Application.Current.FindResource("m_Auto").ToString());
						else
							s = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.Vol3:
                    cnt = (vt.Vol3).Count();

					for (int i = 0; i < cnt; i++)
					{
						// Vol3 to Vol6 have no Auto entry, so every position is shown as a number.
						s = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.Vol4:
                    cnt = (vt.Vol4).Count();

					for (int i = 0; i < cnt; i++)
					{
						s = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.Vol5:
                    cnt = (vt.Vol5).Count();

					for (int i = 0; i < cnt; i++)
					{
						s = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.Vol6:
                    cnt = (vt.Vol6).Count();

					for (int i = 0; i < cnt; i++)
					{
						s = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                // These reference channels share the single DDRRef table and so all offer the same
                // choices; RefVol5 alone uses DDRRef5.
                case (int)SYSTEMINFOR.RefVol1:
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                case (int)SYSTEMINFOR.RefVol4:
                case (int)SYSTEMINFOR.RefVol6:
                case (int)SYSTEMINFOR.RefVol7:
                case (int)SYSTEMINFOR.RefVol8:
                case (int)SYSTEMINFOR.RefVol9:
                case (int)SYSTEMINFOR.RefVol10:
                    cnt = (vt.DDRRef).Count();

					for (int i = 0; i < cnt; i++)
					{
						s = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.RefVol5:
                    cnt = (vt.DDRRef5).Count();

					for (int i = 0; i < cnt; i++)
					{
						if (vt.DDRRef5[i] == -1)
									s = string.Format(System.Windows.Application.Current.FindResource("m_Auto").ToString());
						else
							s = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
						csItem.Insert(i, s);
					}

					break;
                case (int)SYSTEMINFOR.H_FAN1_CTRL:
                case (int)SYSTEMINFOR.H_FAN2_CTRL:
                case (int)SYSTEMINFOR.H_FAN3_CTRL:
                case (int)SYSTEMINFOR.H_FAN4_CTRL:
                case (int)SYSTEMINFOR.H_FAN5_CTRL:
                case (int)SYSTEMINFOR.H_FAN6_CTRL:
                    // The fan control cases copy csFanCtl into csItem but never assign cnt, so the
                    // return value is 0 for them and the entries are only in csItem.
                    for (int i = 0; i < csFanCtl.Count; i++) csItem.Insert(i, csFanCtl[i]);
                    break;
                // The remaining listed cases add nothing and return 0, like the default.
                case (int)SYSTEMINFOR.TF1:
                    break;
                case (int)SYSTEMINFOR.TF2:
                    break;
                case (int)SYSTEMINFOR.TF3:
                    break;
							
                case (int)SYSTEMINFOR.ASUS_Fan1:
                    break;
                case (int)SYSTEMINFOR.ASUS_Fan2:
                    break;
                case (int)SYSTEMINFOR.iTemperature:
                    break;
                default:
                    break;
            }

            return cnt;
        }

        /// <summary>
        /// This method essentially retrieves the selected values, used when testing results
        /// </summary>
        /// <param name="Vol">Enum value of the type of info we should receive</param>
        /// <param name="pos1"></param>
        /// <param name="bHWAction">If the action should be recorded or not</param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Returns the chosen value divided by 100000 as a float and sets pos1 to its index in
            // the matching table. Hardware is queried only when bHWAction is true and SystemInfor
            // gives a non-empty label for Vol; otherwise the cached m_ field from the last
            // hardware read is returned and pos1 stays 0. A failed IndexOf leaves pos1 at -1.
            pos1 = 0;
            float volt = 0;
            byte nValue = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU:
                    // The GPU case returns a clock rather than a voltage; m_GPUFrequency is stored
                    // scaled up so that the common division at the end yields the value.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU) != "")
                    {
                        try
                        {
                            string Device = "";

                            // getCMOSFunc returns the selected GPU type index; a positive value
                            // other than 0x7f takes the computed path, while 0, negatives and 0x7f
                            // fall back to text or the driver-reported frequency.
                            int iGPUTypeIndex = getCMOSFunc((int)SYSTEMINFOR.WRITE_GPUTYPE, ref Device, false);
                            // The string filled by getCMOSFunc is replaced here, so the text path
                            // below parses GPUEngine.
                            Device = GPUEngine;

                            if (iGPUTypeIndex != (int)0x7f && iGPUTypeIndex > 0)
                            {
                                uint[] result = new uint[4];

                                Class_MSICPUService.CPUID(ref result, 1);

                                int cpu_socket_type = 0;

                                uint cpu_extended_type = 0;

                                if (result != null)
                                    cpu_extended_type = result[0] & 0x00ff0ff0;

                                if (cpu_extended_type == 0x00610f00)
                                    cpu_socket_type = 1;
                                else if (cpu_extended_type == 0x00610f30)
                                    cpu_socket_type = 2;
                                else if (cpu_extended_type == 0x00630f00 || cpu_extended_type == 0x00630f80)
                                    cpu_socket_type = 3;
                                else if (cpu_extended_type == 0x00700f00)
                                    cpu_socket_type = 4;
                                else
                                    cpu_socket_type = 0;

                                uint offset_addr = 0xC001400C;
                                // Bits 13 to 18 of the SMU word at 0xC001400C, plus 16, multiply
                                // the CPU clock from getCPUClock(true) to give vco_frequency.
                                uint pll_ctrl = (Class_MSICPUService.READ_SMU(offset_addr, 0) >> 13) & 0x3f;

                                float vco_frequency = (pll_ctrl + 16) * (float)getCPUClock(true);
                                uint postdiv2 = (uint)0;

                                postdiv2 = (Class_MSICPUService.READ_SMU((uint)0xC00160D8, 0) & (uint)0xFE000000) >> 25;

                                // Scales by 10000 and divides by iGPUTypeIndex * 25, then rounds
                                // to the nearest hundred before dropping two digits. Example:
                                // pll_ctrl 32 and a clock of 100 give vco 4800; with index 7,
                                // 48000000 / 175 = 274285, whose last two digits 85 round it up to
                                // 274385, and dividing by 100 gives 2743.
                                int gpu_clk = ((int)vco_frequency * 10000) / (iGPUTypeIndex * 25);

                                if (gpu_clk % 100 >= 50) gpu_clk = gpu_clk + 100;
                                gpu_clk = gpu_clk / 100;

                                // Cached as gpu_clk times VOLT_UNIT; the division by 100000 at the
                                // end of this method applies to it as well.
                                m_GPUFrequency = gpu_clk * VOLT_UNIT;
                            }
                            else
                            {
                                // The m_Auto text or an empty string means no fixed setting, so
                                // the driver-reported frequency from getIGDFrequency is used;
                                // otherwise the text minus its MHz suffix is parsed, and a parse
                                // failure reaches the catch.
                                if (!Device.Equals((string)System.Windows.Application.Current.FindResource("m_Auto"))
                                    && !string.IsNullOrEmpty(Device))
                                {
                                    Device = Device.Replace("MHz", "");
                                    // Multiplied by 100000 so the final division returns the
                                    // parsed MHz figure unchanged.
                                    m_GPUFrequency = float.Parse(Device) * 100000.0f;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000.0f;
                            }
                        }
                        catch
                        {
                            // Any exception in this branch, including a malformed MHz string,
                            // caches 0.
                            m_GPUFrequency = (float)0;
                        }
                    }
                    volt = m_GPUFrequency;
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // Vol1 has two sources. While the config key VOL/CPU is not "on", that is
                        // before setVol has written the core voltage, the value comes from BIOS
                        // settings; once it is "on", the regulator's register 0x00 and VOL1_PORT
                        // are read instead.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // Records whether this call is the first read, because bFirstGetVol is
                            // cleared below but the retry after the lookup still needs to know.
                            bool bBIOSRead = bFirstGetVol;
                            // Without bSupportRaven the BIOS is not consulted and the value
                            // becomes the -1 Auto entry; with it, only the first call reads the
                            // BIOS and later calls reuse the cached m_Vol1.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    #region BIOS Data

                                    // strcs is passed by reference to every GetBIOSC call of this
                                    // read and shared between them.
                                    List<string> strcs = new List<string>();

                                    bool bCoreVol = false;
                                    bool bCoreVol2 = false;
                                    bool bCoreVol3 = false;
                                    bool bOverride_CCV = false;
                                    bool bOverride_CCV2 = false;
                                    bool bOverride_CCV3 = false;
                                    bool bOverride_CCV4 = false;

                                    string s1sVol = "0";
                                    string s1sVol2 = "0";
                                    string s1sVol3 = "0";

                                    string s1sVolOverride = "0";
                                    string s1sVolOverride2 = "0";
                                    string s1sVolOverride3 = "0";
                                    string s1sVolOverride4 = "0";


                                    // The override setting is read first; its success flag decides
                                    // whether the three further override queries or the three
                                    // plain core voltage queries follow. Join on the current
                                    // thread can never complete, so each call just pauses this
                                    // thread for the given milliseconds between BIOS queries.
                                    s1sVolOverride = Class_MSIBIOSDataService.GetBIOSC(ref strcs, "Override CPU Core Voltage", "Overclocking", ref bOverride_CCV, "", "", 1);

                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (bOverride_CCV)
                                    {
                                        s1sVolOverride2 = Class_MSIBIOSDataService.GetBIOSC(ref strcs, "Override CPU Core Voltage", "Overclocking", ref bOverride_CCV2, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        s1sVolOverride3 = Class_MSIBIOSDataService.GetBIOSC(ref strcs, "Override CPU Core Voltage", "Overclocking", ref bOverride_CCV3, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        s1sVolOverride4 = Class_MSIBIOSDataService.GetBIOSC(ref strcs, "Override CPU Core Voltage", "Overclocking", ref bOverride_CCV4, "false", "false", 4);
                                    }
                                    else
                                    {
                                        s1sVol = Class_MSIBIOSDataService.GetBIOSC(ref strcs, "CPU Core Voltage", "Overclocking", ref bCoreVol, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        s1sVol2 = Class_MSIBIOSDataService.GetBIOSC(ref strcs, "CPU Core Voltage", "Overclocking", ref bCoreVol2, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        s1sVol3 = Class_MSIBIOSDataService.GetBIOSC(ref strcs, "CPU Core Voltage", "Overclocking", ref bCoreVol3, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // If any query reported success, the first string that is
                                    // neither "0" nor "Auto" wins, in the order plain 1 to 3 then
                                    // override 1 to 4, and StringToInt of it times 10 becomes
                                    // m_Vol1. Strings that were not queried keep their "0" default
                                    // and are skipped; no usable string gives 0.
                                    if (bCoreVol || bCoreVol2 || bCoreVol3 || bOverride_CCV || bOverride_CCV2 || bOverride_CCV3 || bOverride_CCV4)
                                    {
                                        if (!s1sVol.Equals("0") && !s1sVol.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1sVol) * 10;
                                        else if (!s1sVol2.Equals("0") && !s1sVol2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1sVol2) * 10;
                                        else if (!s1sVol3.Equals("0") && !s1sVol3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1sVol3) * 10;
                                        else if (!s1sVolOverride.Equals("0") && !s1sVolOverride.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1sVolOverride) * 10;
                                        else if (!s1sVolOverride2.Equals("0") && !s1sVolOverride2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1sVolOverride2) * 10;
                                        else if (!s1sVolOverride3.Equals("0") && !s1sVolOverride3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1sVolOverride3) * 10;
                                        else if (!s1sVolOverride4.Equals("0") && !s1sVolOverride4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1sVolOverride4) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0; 

                                    #endregion

                                    // Later calls skip the BIOS queries while this stays false.
                                    bFirstGetVol = false;
                                }
                            }
                            else 
                                m_Vol1 = -1; 

                            // If a BIOS value is not found in the table, it is scaled by 10 once
                            // more and looked up again. Example: if StringToInt returns 1250,
                            // 12500 is not a table entry, so 125000 is tried and found at index
                            // 29, the Auto slot plus 28 steps of 1250 from 90000. A miss after
                            // that leaves pos1 at -1.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0x00 is the bit SetVCore sets for a manual value
                            // and clears for Auto. When it is set, the code at VOL1_PORT is looked
                            // up in Vol1ToSMBVal and the paired Vol1 entry is used; a code missing
                            // from the table leaves pos1 at -1 and m_Vol1 unchanged.
                            nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            nValue &= 0x20;
                            if ((nValue >> 5) == 1)
                            {
                                nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));

                                pos1 = vt.Vol1ToSMBVal.IndexOf(nValue);

                                if ((pos1 >= 0) && (pos1 < (vt.Vol1).Count()))
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // Auto maps to index 0, where buildVolTable1 puts the -1 entry.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    volt = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                    {
                        // Same scheme as the hardware path of Vol1, but always used: bit 5 of
                        // register 0x20, the bit SetNBVol manages, chooses between the code at
                        // VOL2_PORT and Auto.
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20)); //0x20 : enable external(NCT) input booting voltage
                        nValue &= 0x20;

                        if ((nValue >> 5) == 1)
                        {
                            nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                            // A code missing from Vol2ToSMBVal leaves pos1 at -1 and keeps the
                            // previous m_Vol2.
                            pos1 = vt.Vol2ToSMBVal.IndexOf(nValue);

                            if ((pos1 >= 0) && (pos1 < (vt.Vol2).Count()))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    volt = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        // A raw 0 is not in the Vol3 code table and is read as 0x80, the first
                        // code of its upper segment (105000, or 90000 for Raven or Picasso names),
                        // which getVolDefault also reports as the default.
                        if (nValue == 0) nValue = 0x80;

                        // The lookup uses the adjusted code; a miss leaves pos1 at -1 and m_Vol3
                        // as before.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(nValue);

                        if ((pos1 >= 0) && (pos1 < (vt.Vol3).Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    volt = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // As with Vol3, a raw 0 becomes 0x80, the first code of the upper Vol4
                        // segment, worth 136000.
                        if (nValue == 0) nValue = 0x80;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(nValue);
                        if ((pos1 >= 0) && (pos1 < (vt.Vol4).Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    volt = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Here the mapping runs the other way: 0x80 is not in the Vol5 code table,
                        // which holds 159 down to 129 and 0 to 127, so it is read as 0x00, the
                        // 120000 entry that getVolDefault also uses.
                        if (nValue == 0x80) nValue = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(nValue);
                        if ((pos1 >= 0) && (pos1 < (vt.Vol5).Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    volt = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        // hw_getVRAM already returns a table position, so it becomes pos1
                        // directly; an out-of-range result keeps the previous m_Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if ((pos1 >= 0) && (pos1 < (vt.Vol6).Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    volt = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                    {
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        // Code 0x40 is not in DDRRefToSMBVal, which holds 63 down to 0 and 65 to
                        // 79, so it is treated as 0x00, the 75000 entry that getVolDefault reports
                        // as the default.
                        if (nValue == 0x40)
                            nValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(nValue);

                        if ((pos1 >= 0) && (pos1 < (vt.DDRRef).Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        // RefVol2 to RefVol4 repeat the RefVol1 read with their own address and
                        // register, all looked up in the shared DDRRef table.
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        if (nValue == 0x40)
                            nValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(nValue);

                        if ((pos1 >= 0) && (pos1 < (vt.DDRRef).Count()))
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (nValue == 0x40)
                            nValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(nValue);

                        if ((pos1 >= 0) && (pos1 < (vt.DDRRef).Count()))
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (nValue == 0x40)
                            nValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(nValue);

                        if ((pos1 >= 0) && (pos1 < (vt.DDRRef).Count()))
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5) != "") 
                    {
                    }
                    volt = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        nValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (nValue == 0x40)
                            nValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(nValue);

                        if ((pos1 >= 0) && (pos1 < (vt.DDRRef).Count()))
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.READ_H_VOLT1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.READ_H_VOLT1) != "")
                    {
                        // READ_H_VOLT values come from Super I/O sensor channels chosen by the
                        // byte passed to hw_GetnVolt. Each is multiplied by 100 and later divided
                        // by 100000, a net division by 1000, so a stored 1200 returns 1.2. This
                        // first channel is read once, with no retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }

                    volt = m_HWVol1 * 100f;
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.READ_H_VOLT2) != "")
                    {
                        // Retries while the reading is zero or negative: count reaches 6 on the
                        // seventh read, which breaks out whatever its value, so at most seven
                        // reads are made and a non-positive value can still be returned. The
                        // reading is doubled before it is stored.
                        int count = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;

                            if (count > 5)
                            {
                                break;
                            }
                            count++;

                        } while (m_HWVol2 <= 0);
                    }

                    volt = m_HWVol2 * 100f;
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.READ_H_VOLT3) != "")
                    {
                        // Same bounded retry of at most seven reads as READ_H_VOLT2, without the
                        // doubling.
                        int count = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);

                            if (count > 5)
                            {
                                break;
                            }
                            count++;

                        } while (m_HWVol3 <= 0);
                    }
                    volt = m_HWVol3 * 100f;
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.READ_H_VOLT4) != "")
                    {
                            // Same seven-read limit; the last reading is kept even if it is still
                            // not positive.
                            int count = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);

                                if (count > 5)
                                {
                                    break;
                                }
                                count++;

                            } while (m_HWVol4 <= 0);
                    }
                    volt = m_HWVol4 * 100f;
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.READ_H_VOLT5) != "")
                    {
                        // Same bounded retry of at most seven reads.
                        int count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);

                            if (count > 5)
                            {
                                break;
                            }
                            count++;

                        } while (m_HWVol5 <= 0);
                    }
                    volt = m_HWVol5 * 100f;
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.READ_H_VOLT6) != "")
                    {
                        // Same bounded retry of at most seven reads.
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (count > 5)
                            {
                                break;
                            }
                            count++;

                        } while (m_HWVol6 <= 0);

                    }
                    volt = m_HWVol6 * 100f;
                    break;

					case (int)SYSTEMINFOR.READ_H_VOLT7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.READ_H_VOLT7) != "")
                    {
                        // Same bounded retry of at most seven reads; the break is written on one
                        // line here.
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (count > 5) break;

                            count++;

                        } while (m_HWVol7 <= 0);

                    }
                    volt = m_HWVol7 * 100f;
                    break;
                default:
                    break;
            }

            // All branches meet here; the division turns table units into the displayed value, so
            // a cached 91250 returns 0.9125.
            return volt / 100000.0f;
        }

        /// <summary>
        /// Obtains the default value of the selected voltage
        /// </summary>
        /// <param name="Vol">Enum value of the type of voltage we should check for</param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // Returns a table index as a double, not a voltage; -1 means either no match from
            // IndexOf or a Vol with no case. Example: for Vol4 the entry 121000 comes from code 15
            // in the lower segment, 80000 plus 41 steps of 1000, so the result is 41.
            double defaultValue = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPUClock:
                    // The default CPU multiplier is the one CPU.GetCPUDefaultRatio reports,
                    // located in the Multiplier table.
                    defaultValue = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // Vol1 and Vol2 default to their Auto entry, which the builders put at index
                    // 0.
                    defaultValue = vt.Vol1.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    defaultValue = vt.Vol2.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    // Vol3 is found by code rather than by value: 0x80 sits at index 20 in the
                    // default table and at index 5 for Raven or Picasso names, in both cases the
                    // first upper-segment entry.
                    defaultValue = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    defaultValue = vt.Vol4.IndexOf(121000);
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    // Vol5 likewise looks up code 0, index 31, the 120000 entry.
                    defaultValue = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    // 150000 is the entry for i = 200 in buildVolTable6, so this returns 200.
                    defaultValue = vt.Vol6.IndexOf(150000);
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                case (int)SYSTEMINFOR.RefVol4:
                case (int)SYSTEMINFOR.RefVol6:
                    // Code 0 is at index 63 of the shared reference table, the 75000 entry.
                    defaultValue = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    defaultValue = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }


            return defaultValue;
        }

        /// <summary>
        /// Checks to see if the current voltage levels are approaching dangerous levels
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="Vtype">Enum value of the type of voltage we should check for</param>
        /// <returns></returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Compares the table value at pos with the upper limit of its channel; pos must be a
            // valid index of that table or the list indexer throws. Vol1 to Vol4 warn at or above
            // the limit, Vol5, Vol6 and the reference channels only above it, and BusSpeed and
            // unhandled types never warn. Example: Vol1 position 45 holds 90000 + 44 * 1250 =
            // 145000, equal to Vol1_Upper, so it warns.
            bool bRet = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BusSpeed:
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                case (int)SYSTEMINFOR.RefVol4:
                    // The four reference channels share one limit and one table.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    // RefVol6 never warns.
                    bRet = false;
                    break;
                default:
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Gets the selected values matching the minimum index value and the maximum index value
        /// </summary>
        /// <param name="Vtype">Enum value of the type of voltage we should retreive a voltage level from</param>
        /// <param name="minIndex">Smallest value in the given voltage level</param>
        /// <param name="maxIndex">Matching same name as the smallest value, but a larger index value</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets minIndex and maxIndex for a channel's table. For most channels the table is
            // ordered by GetVoltageDiscount against a limit, and the first entry of that stable
            // sort, the earliest on a tie, gives the index. Vol1, Vol3 and Vol4 set minIndex to 0,
            // Vol2 sets both to 0, and Vol5, Vol6 and the reference channels also search for
            // minIndex. An empty table makes First throw.
            int id;
            int id2;
            int id3;
            int id4;
            int id5;
            int id6;
            int id7;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BusSpeed:

                    // Bus speed limits are looked up as exact float values in vt.FSB; if 100 or
                    // 110 is missing, the range falls back to the first or last table index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    IEnumerable<long> listIndex1 = from Pattern in vt.Vol1 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, Pattern) select Pattern;
                    // The chosen value is cast to int and searched again with IndexOf, so the
                    // first table position holding that value is returned.
                    id = (int)listIndex1.First();
                    if (vt.Vol1.IndexOf(id) > -1)
                        maxIndex = vt.Vol1.IndexOf(id);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    // Vol2 reports no range: both indexes are 0.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    IEnumerable<long> listIndex2 = from Pattern in vt.Vol3 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, Pattern) select Pattern;
                    id2 = (int)listIndex2.First();
                    if (vt.Vol3.IndexOf(id2) > -1)
                        maxIndex = vt.Vol3.IndexOf(id2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    IEnumerable<long> listIndex3 = from Pattern in vt.Vol4 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, Pattern) select Pattern;
                    id3 = (int)listIndex3.First();
                    if (vt.Vol4.IndexOf(id3) > -1)
                        maxIndex = vt.Vol4.IndexOf(id3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    #region Compare Values - WCM Values

                    IEnumerable<long> listIndex4 = (from Pattern in vt.Vol5
                                                    orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, Pattern)
                                                    select Pattern);

                    id4 = (int)listIndex4.First();
                    if (vt.Vol5.IndexOf(id4) > -1)
                        maxIndex = vt.Vol5.IndexOf(id4);
                    else
                        maxIndex = 0;
                    // Vol5 repeats the search against Vol5_Lower to set minIndex.
                    IEnumerable<long> listIndex5 = (from Pattern in vt.Vol5
                                                    orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, Pattern)
                                                    select Pattern);
                    id4 = (int)listIndex5.First();
                    if (vt.Vol5.IndexOf(id4) > -1)
                        minIndex = vt.Vol5.IndexOf(id4);
                    else
                        minIndex = 0;
                    break;
                #endregion
                case (int)SYSTEMINFOR.Vol6:
                    // Vol6 gets both bounds, maxIndex against Vol6_Upper and minIndex against
                    // Vol6_Lower.
                    IEnumerable<long> listIndex6 = from Pattern in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, Pattern) select Pattern;
                    id5 = (int)listIndex6.First();

                    if (vt.Vol6.IndexOf(id5) > -1)
                        maxIndex = vt.Vol6.IndexOf(id5);
                    else
                        maxIndex = 0;

                    IEnumerable<long> listIndex7 = from Pattern in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, Pattern) select Pattern;
                    id5 = (int)listIndex7.First();

                    if (vt.Vol6.IndexOf(id5) > -1)
                        minIndex = vt.Vol6.IndexOf(id5);
                    else
                        minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.RefVol1:
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                case (int)SYSTEMINFOR.RefVol4:
                    // The shared reference table is searched against RefVol_Upper for maxIndex and
                    // RefVol_Lower for minIndex.
                    IEnumerable<long> listIndex8 = from Pattern in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, Pattern) select Pattern;
                    id6 = (int)listIndex8.First();

                    if (vt.DDRRef.IndexOf(id6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(id6);
                    else
                        maxIndex = 0;

                    IEnumerable<long> listIndex9 = from Pattern in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, Pattern) select Pattern;
                    id6 = (int)listIndex9.First();

                    if (vt.DDRRef.IndexOf(id6) > -1)    
                        minIndex = vt.DDRRef.IndexOf(id6);
                    else
                        minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    IEnumerable<long> listIndex10 = from Pattern in vt.DDRRef5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, Pattern) select Pattern;
                    id7 = (int)listIndex10.First();

                    if (vt.DDRRef5.IndexOf(id7) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(id7);
                    else
                        maxIndex = 0;
                    IEnumerable<long> listIndex11 = from Pattern in vt.DDRRef5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, Pattern) select Pattern;
                    id7 = (int)listIndex11.First();
                    if (vt.DDRRef5.IndexOf(id7) > -1)
                        minIndex = vt.DDRRef5.IndexOf(id7);
                    else
                        minIndex = 0;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// This method builds a list of values that correlate to the CPU core voltage dependent upon the motherboard. 
        /// </summary>
        private void buildVolTable1()
        {
            // Fills Vol1 and Vol1ToSMBVal side by side: index 0 pairs the Auto marker -1 with code
            // 255, then codes 104 down to 8 in steps of 2 add 49 entries rising from 90000 to
            // 150000. Example: code 102 gives 90000 + |(-2 * 60000) / -96| = 91250, so each step
            // adds 1250.
            long step;
            long begin;
            long mid;
            long final;

            // Auto goes first so that position 0 means Auto everywhere: SetVCore writes 0x58 for
            // it and getVolDefault finds -1 there.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);

            #region AM4
            begin = 104;
            step = 8;
            mid = 90000;
            final = 150000;
            #endregion

            // The loop stops once i drops below 8, so 8 is the last code and 150000 the last
            // value.
            for (int i = (int)begin; i >= (int)step; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Long arithmetic multiplies before dividing, so each multiple of 1250 comes out
                // exact here.
                vt.Vol1.Add(mid + Math.Abs((i - begin) * (final - mid) / (step - begin)));
            }
        }
        /// <summary>
        /// This method builds a list of values that correlate to the SOC voltage dependent upon the motherboard. 
        /// </summary>
        private void buildVolTable2()
        {
            // Same layout as buildVolTable1 for Vol2: Auto at index 0 with code 255, then codes
            // 104 down to 40 in steps of 2, 33 entries from 90000 to 130000, each step adding 2 *
            // 40000 / 64 = 1250.
            long begin;
            long mid;
            long final;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);

            #region AM4
            begin = 104;
            mid = 90000;
            final = 130000;
            #endregion

            for (int i = (int)begin; i >= (int)40; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                // The divisor -64 equals 40 - 104, the code span, so code 40 gives 90000 + 64 *
                // 40000 / 64 = 130000.
                vt.Vol2.Add(mid + Math.Abs((i - begin) * (final - mid) / -64));
            }
        }
        /// <summary>
        /// This method builds a list of values that correlate to the CPU VDDP voltage dependent upon the motherboard. 
        /// </summary>
        private void buildVolTable3()
        {
            // Builds Vol3 in two segments with no Auto entry. By default codes 20 down to 1 give
            // 85000 to 104000 and codes 128 to 173 give 105000 to 150000, both in steps of 1000,
            // 66 entries in all. getVol and getVolDefault rely on code 0x80 being the first upper
            // code.
            long step;
            long begin;
            long mid1;
            long final1;

            long bege;
            long step2;
            long mid2;
            long final2;


            #region AM4
            begin = 20;
            step = 1;
            mid1 = 85000;
            final1 = 104000;

            bege = 128;
            step2 = 173;
            mid2 = 105000;
            final2 = 150000;
            #endregion

            //For raven and Picasso

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                // For processor names containing Raven or Picasso the lower segment shrinks to
                // codes 5 down to 1 (85000 to 89000) and the upper one runs from 128 to 188 (90000
                // to 150000), again 66 entries.
                begin = 5;
                step = 1;
                mid1 = 85000;
                final1 = 89000;

                bege = 128;
                step2 = 188;
                mid2 = 90000;
                final2 = 150000;


            }

            // Codes descend in the first loop and ascend in the second, so values rise from index
            // 0 to the end.
            for (int i = (int)begin; i >= (int)step; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Example in the default lower segment: code 10 gives 85000 + |(10 - 20) * 19000 /
                // -19| = 95000.
                vt.Vol3.Add(mid1 + Math.Abs((i - begin) * (final1 - mid1) / (step - begin)));
            }

            for (int i = (int)bege; i <= (int)step2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(mid2 + Math.Abs((i - bege) * (final2 - mid2) / (step2 - bege)));
            }
        }
        /// <summary>
        /// This method builds a list of values that correlate to the DRAM VDD voltage dependent upon the motherboard. 
        /// </summary>
        private void buildVolTable4()
        {
            // Builds Vol4 from two segments: codes 56 down to 1 give 80000 to 135000 and codes 128
            // to 142 give 136000 to 150000, both in steps of 1000, 71 entries with no Auto slot.
            long step;
            long begin;
            long mid;
            long final;

            begin = 56;
            step = 1;
            mid = 80000;
            final = 135000;
            for (int i = (int)begin; i >= (int)step; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                // Example: code 30 gives 80000 + |(30 - 56) * 55000 / -55| = 106000.
                vt.Vol4.Add(mid + Math.Abs((i - begin) * (final - mid) / (step - begin)));
            }

            begin = 128;
            step = 142;
            mid = 136000;
            final = 150000;
            for (int i = (int)begin; i <= (int)step; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(mid + Math.Abs((i - begin) * (final - mid) / (step - begin)));
            }
        }
        /// <summary>
        /// This method builds a list of values that correlate to the proper FSB voltage (P0) dependent upon the motherboard. 
        /// </summary>
        private void buildVolTable5()
        {
            // Builds Vol5 from codes 159 down to 129 (31 entries from 78600 to 118600) and then 0
            // to 127 (128 entries from 120000 to 289300). Integer division truncates the steps:
            // code 158 gives 78600 + 40000 / 30 = 79933, and code 1 gives 120000 + 169300 / 127 =
            // 121333.
            long step;
            long begin;
            long mid;
            long final;
            begin = 159;
            step = 129;
            mid = 78600;
            final = 118600;
            for (int i = (int)begin; i >= (int)step; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(mid + Math.Abs((i - begin) * (final - mid) / (step - begin)));
            }

            begin = 0;
            step = 127;
            mid = 120000;
            final = 289300;
            for (int i = (int)begin; i <= (int)step; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // The divisor is step alone, which equals the span of 127 because begin is 0.
                vt.Vol5.Add(mid + Math.Abs((i - begin) * (final - mid) / (step)));
            }
        }
        /// <summary>
        /// This method builds a list of values that correlate to the dynamic voltage dependent upon the motherboard. 
        /// </summary>
        private void buildVolTable6() //Dynamic
        {
            // Builds 508 Vol6 entries from the position alone, with no code table, since getVol
            // takes the position from hw_getVRAM.
            long buildVolTable6;
            for (int i = 0; i < 508; i++)
            {
                // Computed in int and then widened: i = 0 gives (-80000 + 90000) * 5 / 3 = 16666,
                // i = 200 gives 150000, the default, and i = 507 gives 354666.
                buildVolTable6 = (((i - 200) * 400) + 90000) * 5 / 3;
                vt.Vol6.Add(buildVolTable6);
            }
        }
        /// <summary>
        /// This method builds a list of values that correlate to the selected voltage, determined by the case (SYSTEMINFO) inbound from the build list 
        /// </summary>
        /// <param name="Vol">SYSTEMINFO</param>
        private void buildTable(int Vol)
        {
            // Builds one table chosen by its SYSTEMINFOR value and is called concurrently from the
            // constructor. The voltage tables are built only when SystemInfor gives a non-empty
            // string for the build item, while the ratio, bus speed and fan tables are always
            // built.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.BUILD_GPURATIO:
                    // The GPU ratio, CPU ratio and bus speed tables are filled by the CPU object
                    // into the vt lists passed by reference.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.BUILD_CPURATIO:
                    // The CPU ratio table receives a flag that is true only when the upper-cased
                    // board string equals one fixed model name.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MB).ToUpper() == "Z68");
                    break;
                case (int)SYSTEMINFOR.BUILD_FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.BUILD_VCORETABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_VCORETABLE) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.BUILD_NBTABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_NBTABLE) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.BUILD_CPUVDDPTABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_CPUVDDPTABLE) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.BUILD_DRAMTABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_DRAMTABLE) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.BUILD_FSBVOLTABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_FSBVOLTABLE) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.BUILD_VRAMTABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_VRAMTABLE) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.BUILD_REFTABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_REFTABLE) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.BUILD_REF5TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.BUILD_REF5TABLE) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.BUILD_FAN_FAN1_CTLMODE:
                case (int)SYSTEMINFOR.BUILD_FAN_FAN2_4_CTLMODE:
                    // Fan control choices are percentages as text, from 100 down to 25;
                    // getVolCount copies them unchanged.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.BUILD_FAN_RATE_THRESHOLD_TABLE:
                    // Adds 50 threshold strings from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        String strTemp = (i * 100) + " rpm";
                        csFanThreshold.Add(strTemp);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This method builds a list of values that correlate to the reference voltage dependent upon the motherboard. 
        /// </summary>
        private void buildRefVolTable()
        {
            // Builds the shared DDRRef table: codes 63 down to 0 give 43500 to 75000 in steps of
            // 500, then codes 65 to 79 give 77500 to 112500 in steps of 2500, 79 entries. Code 64
            // (0x40) is absent, which is why getVol reads it as 0.
            int begin;
            int step;
            int mid;
            int final;

            begin = 63;
            step = 0;
            mid = 43500;
            final = 75000;
            for (int i = begin; i >= step; i--)
            {
                // Codes are stored as bytes, matching the byte that getVol reads back.
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(mid + Math.Abs((i - begin) * (final - mid) / (step - begin)));
            }

            begin = 65;
            step = 79;
            mid = 77500;
            final = 112500;
            for (int i = begin; i <= step; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Example: code 70 gives 77500 + (70 - 65) * 35000 / 14 = 90000.
                vt.DDRRef.Add(mid + Math.Abs((i - begin) * (final - mid) / (step - begin)));
            }
        }

        private void buildRefVolTable5() { }

        /// <summary>
        /// This method is used to set the value of the CPU VCORE based on the chosen position. Sets the:
        /// -Slave address value (0x40)
        /// -CPU SVI voltage value (0x13)
        /// </summary>
        /// <param name="pos">Selected position of the current SMBs</param>
        public void SetVCore(int pos)
        {
            #region Initialize AMDSVI_UP_ENABLE_0x50[31]

            // Writes 0x5a to register 0x53 of the 0x40 device before changing anything and 0xFF to
            // the same register afterwards, bracketing the update as the region labels describe;
            // this device is the one VOL1_SLV also names.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5a);

            #endregion

            #region Vcore by CPU SVI
            // Read-modify-write of register 0x00: bit 5 is set for any manual position and cleared
            // with mask 0xDF for position 0, the Auto entry, leaving the other bits as read.
            // getVol tests this bit later to tell Auto from a manual value.
            byte oldData = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                oldData = (byte)(oldData | 0x20);
            else
                oldData = (byte)(oldData & 0xDF);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, oldData);

            // Position 0 holds the placeholder code 255, so the fixed code 0x58 is written in its
            // place; any other position writes its paired code from Vol1ToSMBVal, and a position
            // beyond the table throws before the closing write below.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, ((pos == 0) ? ((byte)0x58) : (byte)vt.Vol1ToSMBVal[pos]));
            #endregion

            #region Clear AMDSVI_UP_ENABLE_0x50[31]

            // Runs for every position, so register 0x53 is also restored after an Auto request.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);

            #endregion
        }

        /// <summary>
        /// This method is used to set the value of the NB/SOC voltage based on the chosen position. Sets the:
        /// -Slave address value (0x40)
        /// -CPU SVI voltage value (0x32)
        /// </summary>
        /// <param name="pos">Selected position of the current SMBs</param>
        public void SetNBVol(int pos)
        {
            #region Initialize AMDSVI_UP_ENABLE_0x50[31]

            // Same bracketing writes to register 0x53 as SetVCore.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5a);

            #endregion

            #region Vcore by CPU SVI
            // Same bit-5 handling as SetVCore but on register 0x20, the register getVol checks for
            // Vol2; position 0 again writes 0x58 instead of the 255 placeholder.
            byte oldData = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                oldData = (byte)(oldData | 0x20);
            else
                oldData = (byte)(oldData & 0xDF);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, oldData);

            //Port 13 : VDDCR_CPU, 
            //Port 32 : VDDCR_SOC,
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, ((pos == 0) ? ((byte)0x58) : (byte)vt.Vol2ToSMBVal[pos]));

            #endregion

            #region Clear AMDSVI_UP_ENABLE_0x50[31]

            // Restores register 0x53 after the SOC code is written.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);

            #endregion
        }

        /// <summary>
        /// This method acts as a sort of master setter for specific voltages, with it's only parameters being the
        /// integer value of the case (SYSTEMINOF) and the new position.
        /// </summary>
        /// <param name="Vol">SYSTEMINOF value indicating which specific voltage we're dealing with.</param>
        /// <param name="pos">New position of the SMB</param>
        public override void setVol(int Vol, int pos)
        {
            // Writes the code paired with pos to the channel chosen by Vol, but only when
            // SystemInfor reports that channel. pos indexes the channel's code table and is not
            // range-checked here, so an index past the table throws. Vol6 writes nothing.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        SetVCore(pos);
                        // Marks the core voltage as set by this program, even for pos 0, so later
                        // getVol calls read the regulator instead of BIOS settings; the key is
                        // written only after SetVCore returns.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        SetNBVol(pos);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        // Vol3 to Vol5 have no Auto entry, so every position, including 0, writes
                        // its code directly.
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        // A position among the first 31 entries writes a code from 159 down to
                        // 129; the rest write 0 to 127.
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        //No code here because of Windows OS control
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                    {
                        // Each reference channel writes from the shared DDRRefToSMBVal list to its
                        // own address and register.
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    }
                    break;
            }

        }
        /// <summary>
        /// This method is a sort of overloading contructor for SystemInfor, but specifically for product names.
        /// </summary>
        /// <param name="info">Indicates which specific type of identifier we're grabbing info for.</param>
        /// <param name="index">Index value of the storage location, if it's a list of values.</param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a label for each supported item and an empty string otherwise. getVol,
            // setVol and buildTable treat the empty string as "not supported", so changing a case
            // here turns hardware access for that item on or off. Any value without a case returns
            // empty through the default.
            string strRet = "";
            byte value = 0;

            switch (info)
            {
                case (int)SYSTEMINFOR.MB_Brand:
                    strRet = "AMD";
                    break;
                case (int)SYSTEMINFOR.MB:
                    // MB and CPU1 both return sMB, the board string also tested in the CPUClock
                    // and SUPPORT_CPU_RATIO cases.
                    strRet = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU1_Brand:
                    strRet = "AMD";
                    break;
                case (int)SYSTEMINFOR.CPU1:
                    strRet = sMB;
                    break;
                case (int)SYSTEMINFOR.SIO_Brand:
                    strRet = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIO:
                    // The Super I/O name is queried from GetSuperIO on every call.
                    strRet = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.CPUClock:
                    // CPU ratio control is offered only when cs_OS contains one of the two 64-bit
                    // Windows names tested, and even then not for Bristol processor names or
                    // boards whose sMB contains the tested model substring.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        strRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    strRet = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    strRet = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    // The VDDP entries appear only for processor names containing Bristol, Raven
                    // or Picasso.
                    strRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    strRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol:
                    strRet = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT2:
                    strRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT3:
                    strRet = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT4:
                    strRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.READ_H_FAN1:
                    strRet = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.READ_H_FAN3:
                    strRet = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.READ_H_FAN4:
                    strRet = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_SMART_FAN:
                    // Support flags use "1" for yes and the empty string for no.
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_FAN_TUNE:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_CPU_RATIO:
                    strRet = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.CPU:
                    strRet = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYS:
                    strRet = "System";
                    break;
                case (int)SYSTEMINFOR.LAN_Brand:
                    strRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Audio_Brand:
                    strRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_SMBUS:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS:
                    // NEW_BIOS is "1" when the top bit of the byte from get_NewBios is set.
                    value = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strRet = ((value >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    // NEW_FLAG keeps only bit 6 of the byte from get_NewFlag and reports "1" when
                    // it is set.
                    value = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    value &= 0x40;
                    strRet = ((value >> 6) == 1) ? "1" : "";
                    break;
                default:
                    break;

            }

            return strRet;
        }

        /// <summary>
        /// This method is a sort of overloading contructor for SystemInfor, but specifically for product names based on the columns inside of a method.
        /// </summary>
        /// <param name="info">Indicates which column amongst the Devices table we're grabbing info for.</param>
        /// <returns></returns>
        public override string OC_HW_Item(int info)
        {
            // Returns localized display names for this board's channels, taken from application
            // resources through FindResource, or plain text for the fans; cases that only break
            // leave the empty string.
            string strRet = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Vol1:
                    // FindResource throws when the key is missing from the application's
                    // resources.
                    strRet = (string)System.Windows.Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    strRet = (string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    // Uses the same processor-name test as SystemInfor, so the VDDP label appears
                    // exactly when the VDDP item is supported.
                    strRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? (string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    strRet = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT1:
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT2:
                    // READ_H_VOLT2 to READ_H_VOLT4 reuse the labels of the matching set channels.
                    strRet = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT3:
                    strRet = (string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT4:
                    strRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? (string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT5:
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT6:
                    break;
                case (int)SYSTEMINFOR.READ_H_VOLT7:
                    break;

                case (int)SYSTEMINFOR.READ_H_TEMP:
                    break;
                case (int)SYSTEMINFOR.READ_S_TEMP:
                    break;
                case (int)SYSTEMINFOR.READ_H_FAN1:
                    // Fan names are plain text rather than localized resources.
                    strRet = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.READ_H_FAN2:
                    break;

                case (int)SYSTEMINFOR.READ_H_FAN3:
                    strRet = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.READ_H_FAN4:
                    strRet = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.READ_H_FAN5:
                    break;
                case (int)SYSTEMINFOR.READ_H_FAN6:
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP_1:
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP_2:
                    break;
                case (int)SYSTEMINFOR.CPU:
                    strRet = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.ENVIRONMENT:
                    break;
                case (int)SYSTEMINFOR.SYS:
                    strRet = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;

                default:
                    break;

            }

            return strRet;
        }
    }
}
