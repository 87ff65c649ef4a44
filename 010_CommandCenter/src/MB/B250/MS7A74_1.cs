/*
 * Reads and writes voltages, ratios and offsets for one mainboard type, using lookup lists that
 * map register bytes to integer values. The constructor runs buildTable for each SYSTEMINFOR
 * index. buildTable fills a list only when SystemInfor returns a non-empty label for that item.
 * getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel all work in positions within
 * those lists. With bHWAction set, getVol reads the live value from an SMBus register, the BIOS
 * service, the INI file or a hardware-monitor channel, finds its position and caches the value in
 * an m_ field; otherwise it returns the cached field. Values are held so that 100000 is one volt,
 * so getVol divides by 100000 before returning.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.B250
{
    /// <summary>
    /// Each public member is an override keyed by an int that is cast to SYSTEMINFOR. An item a
    /// switch does not list keeps the method's starting value: 0 from getVol, -1 from
    /// getVolDefault, false from IsWarningLevel, an empty string from SystemInfor and OC_HW_Item,
    /// and no change from setVol and getWarningLevel.
    /// </summary>
    internal class MS7A74_1 : Mainboard
    {
        /// <summary>
        /// Limits in the same units as the lists. IsWarningLevel flags a position whose entry is at
        /// or above an _Upper value. Only FSB also tests its _Lower bound, and both FSB bounds are
        /// compared strictly. getWarningLevel turns each _Upper into the list position of the entry
        /// GetVoltageDiscount ranks first.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB bounds compare against vt.FSB entries directly: an entry of 104 or 96 warns,
            /// while anything from 97 to 103 does not.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Trace: in the Vol1 list, index 0 is a -1 placeholder and index k holds 60000 + 500 *
            /// (k - 1). So 136000 sits at index 153, and every position from 153 up warns.
            /// </summary>
            Vol1_Upper = 136000, //136
            Vol1_Lower = 0,
            Vol2_Upper = 121000, //(121)
            Vol2_Lower = 0,
            Vol3_Upper = 116000, //1.16V
            Vol3_Lower = 0,
            Vol4_Upper = 131000, //1.31V
            Vol4_Lower = 0,
            Vol5_Upper = 131000, //(1.31V)
            Vol5_Lower = 0,
            /// <summary>
            /// In the Vol6 list, 141000 is index 81 (60 entries below 120000, then 21 steps of
            /// 1000), so positions 81 to 100 warn.
            /// </summary>
            Vol6_Upper = 141000,//1.41V
            Vol6_Lower = 0,
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            /// <summary>
            /// Shared by RefVol2 and RefVol3, which both test the DDRRef2 list in IsWarningLevel
            /// and getWarningLevel.
            /// </summary>
            RefVol2_Upper = 81000, //0.81*2 
            RefVol2_Lower = 0,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 136000, //1.36
            RefVol5_Lower = 0,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 121000, //1.21
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000, //1.31
            RefVol8_Lower = 0,
            RefVol9_Upper = 116000, //1.16
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000, //2.9+0.6
            RefVol10_Lower = 0,
            /// <summary>
            /// Offset lists step by 100 from 0, so 5000 is index 50, 10000 is index 100 and 20000
            /// is index 200. VolOffset1 and VolOffset2 are judged against this 5000 limit, and
            /// VolOffset4 to VolOffset6 against VolOffset4_Upper.
            /// </summary>
            VolOffset1_Upper = 5000, //50mV
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, //50mV
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, //100mV
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, //200mV
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, //200mV
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, //200mV
            VolOffset6_Lower = 0
        }

        #region Device Slave Address Define

        /// <summary>
        /// Pairs of SMBus slave address and port. The literal address and second argument passed to
        /// ByteRead and ByteWrite in getVol and setVol match the _SLV/_PORT pairs here, e.g. Vol6
        /// uses 0x26 and 0x01. Several members share a value, which C# allows, so casting a number
        /// back to this enum does not give a unique name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            //----------------
            VOL1_SLV = 0x80, // reg 37
            VOL1_PORT = 0,  //SMBus Port

            VOL2_SLV = 0x20, // reg 38
            VOL2_PORT = 1,
            //----------------

            VOL3_SLV = 0x20,
            VOL3_PORT = 2,

            VOL4_SLV = 0x2a,
            VOL4_PORT = 2,
            //----------------

            VOL5_SLV = 0x26,
            VOL5_PORT = 3,

            /// <summary>
            /// VOL6 and REFVOL10 hold the same address and port, and getVol and setVol pass 0x26
            /// and 0x01 for both Vol6 and RefVol10. Both items are therefore read and written
            /// through the same arguments.
            /// </summary>
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            //----------------

            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,

            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 1,

            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,

            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 3,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,

            /// <summary>
            /// REFVOL6 and REFVOL9 also share a pair: 0x2a with port 3, used by both the RefVol6
            /// and RefVol9 branches.
            /// </summary>
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 3,

            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }

        #endregion

        /// <summary>
        /// Builds the INI reader from the MOTHERBOARD_VARIABLE.strWindir prefix and a fixed
        /// relative path. getVol reads the VOL section keys Ring, CPU and GPU from it, and setVol
        /// writes CPU and GPU as on.
        /// </summary>
        public MS7A74_1()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Parallel.For's upper bound is exclusive, so buildTable receives each integer from 0
            // up to one less than (int)SYSTEMINFOR.VolOffset6. Iterations may run concurrently and
            // in any order, so the log lines can appear out of sequence. The cast to SYSTEMINFOR
            // is used only for the log text; buildTable switches on the raw int, and a number with
            // no matching case does nothing.
            Parallel.For(0, (int)SYSTEMINFOR.VolOffset6, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                this.buildTable(i);
            });

            nSystemp = 0x92;

            nSysFan1 = 0xc0;

            //----
            nSysFan1_Bank = 0x01;

            //FAN Speed:Cur
            nSysFan1_Speed = 0x01;

            //FAN Default
            nDefaultSysFan_1 = 0x00;

            //Fan Spped:Cur
            nDefaultSysFanSpeed_1 = 0x3F;
        }

        #region Implement of the VolTable struct

        /// <summary>
        /// Fills vt.Vol1 with a -1 placeholder, then 60000 to 215500 in steps of 500 (0x1F4): 312
        /// values plus the placeholder, 313 entries. The do-while stops only when temp equals
        /// stopValue exactly. That works because 215500 - 60000 = 155500 is a multiple of 500; a
        /// stop value off that grid would not be hit. Vol1 has no register list: its value comes
        /// from the BIOS or getVCoreOffset and is written with setVol1.
        /// </summary>
        private void buildVolTable1()
        {
            long startValue = 0x000EA60;
            long stopValue = 215500;
            long temp = 0;

            int idx = 0; //table Idx
            // getVolDefault tests vt.Vol1[0] < 0 and then looks up -1, so this placeholder at
            // index 0 becomes the default Vol1 position.
            vt.Vol1.Add(-1);
            do
            {
                temp = startValue + (0x01F4 * idx);
                vt.Vol1.Add(temp);
                idx++;
            } while (temp != stopValue);
        }

        /// <summary>
        /// Fills vt.Vol2 with 60000 to 200000 (0x30d40) in steps of 1000: 141 entries and no
        /// placeholder. getVolDefault's 105000 therefore lands at index 45, and the 121000
        /// threshold at index 61. The exact-equality stop works because 140000 is a multiple of
        /// 1000.
        /// </summary>
        private void buildVolTable2()
        {
            long startValue = 0x000EA60;
            long stopValue = 0x30d40;
            long temp = 0;

            int idx = 0;//table Idx
            do
            {
                temp = startValue + (0x03E8 * idx);
                vt.Vol2.Add(temp);
                idx++;
            } while (temp != stopValue);
        }

        /// <summary>
        /// Builds two parallel lists, where index k of Vol3ToSMBVal is the register byte for the
        /// value at index k of Vol3. The first loop walks 0xa3 down to 0x81 (35 entries), and its
        /// formula reduces to 60000 + (0xa3 - i) * 1000, giving 60000 to 94000. The second walks
        /// 0x00 up to 0x69 (106 entries) as 95000 + i * 1000, giving 95000 to 200000. Together they
        /// form one ascending 1000-step scale with 0x80 absent.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 0xa3; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Trace for i = 0x90 (144): (144 - 163) * 34000 / (129 - 163) = -646000 / -34 =
                // 19000, so the entry is 79000. Multiplying before dividing keeps the int division
                // exact, since 34000 is a multiple of 34.
                vt.Vol3.Add(60000 + Math.Abs((i - 0xa3) * (94000 - 60000) / (0x81 - 0xa3)));
            }

            for (int i = 0x00; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * (200000 - 95000) / 0x69));
            }
        }

        /// <summary>
        /// Same shape as Vol3 with other bounds. 0xa8 down to 0x81 gives 60000 to 99000 (40
        /// entries), and 0x00 to 0x64 gives 100000 to 200000 (101 entries). Register 0x00 sits at
        /// index 40, which getVolDefault returns as the Vol4 default (100000).
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 0xa8) * (99000 - 60000) / (0x81 - 0xa8)));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * (200000 - 100000) / 0x64));
            }
        }

        /// <summary>
        /// 0xbc down to 0x81 gives 60000 to 119000 (60 entries), then 0x00 to 0x1e gives 120000 to
        /// 150000 (31 entries). The default register 0x00 is index 60, value 120000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xbc; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 0xbc) * (119000 - 60000) / (0x81 - 0xbc)));
            }

            for (int i = 0x00; i <= 0x1e; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (150000 - 120000) / 0x1e));
            }
        }

        /// <summary>
        /// Shares Vol5's lower half, but its upper half runs 0x00 to 0x28 and reaches 160000, for
        /// 101 entries. buildRefVolTable2 and setVol both learn the current Vol6 position through
        /// getVol against this list, so reshaping it changes their results.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0xbc; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 0xbc) * (119000 - 60000) / (0x81 - 0xbc)));
            }

            for (int i = 0x00; i <= 0x28; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * (160000 - 120000) / 0x28));
            }

        }

        /// <summary>
        /// Pairs index i with register value i and offset i * 100, for i from 0 to 990 (991
        /// entries, 0 to 99000). Index, register value and offset / 100 all coincide. getVol's
        /// IndexOf therefore returns -1 for any value read back that is not a multiple of 100
        /// between 0 and 99000. The other five offset builders repeat this into their own lists.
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
        /// Dispatches one SYSTEMINFOR index to its builder. Ratio lists are guarded by Count == 0,
        /// so a repeat call does not append a second copy. FSB is built on every call. Voltage
        /// builders run only when SystemInfor returns a non-empty label, so an item with an empty
        /// label keeps empty lists. Other methods must not be asked about such an item, since they
        /// index those lists or call First on them.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // SystemInfor gives Vol1 a label only when sMB contains "Z2", so on other
                    // boards vt.Vol1 stays empty.
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        this.buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        this.buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        this.buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        this.buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        this.buildVolTable5();
                    break;
                // SystemInfor labels Vol6 unconditionally, so this builder is not skipped on any
                // board.
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        this.buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol) != "")
                        this.buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        this.buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        this.buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        this.buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                        this.buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        this.buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        this.buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        this.buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol9) != "")
                        this.buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol10) != "")
                        this.buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        this.buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        this.buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        this.buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        this.buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        this.buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        this.buildVolOffsetTable6();
                    break;
                // Appends 50 strings, 100 rpm to 5000 rpm in steps of 100, to csFanThreshold.
                // Nothing clears the list first, so each call adds another 50.
                case (int)SYSTEMINFOR.SystempThreshold:
                    string ss;
                    for (int iTemp = 1; iTemp <= 50; iTemp++)
                    {
                        ss = (iTemp * 100) + " rpm";
                        csFanThreshold.Add(ss);
                    }
                    break;
                // Both fan-control items share csFanCtl. Each matching call appends the four
                // percentage strings again, so the list's length depends on how many of these
                // cases run.
                case (int)SYSTEMINFOR.CPUFanCtl1:
                case (int)SYSTEMINFOR.CPUFanCtl2:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }


        /// <summary>
        /// Register 0xfe down to 0x81 maps to 124000 + (0xfe - i) * 1000, i.e. 124000 to 249000
        /// over 126 entries. Then 0x00 to 0x7f maps to 250000 to 377000 over 128 entries. Register
        /// 0x00 is at index 126, the RefVol default (250000), and the 281000 threshold is at index
        /// 157.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xfe; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xfe) * (249000 - 124000) / (0x81 - 0xfe)));
            }

            for (int i = 0x00; i <= 0x7F; i++)//(7F = 127)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / 0x7F));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current Vol6 value, so vt.Vol6 must already be filled for
        /// the live read to match anything. It clears both lists first, so a rebuild replaces
        /// rather than appends. The lower half counts register values down from tmpStopIdx to 1,
        /// with values rising in 500 steps from 12000 to dramV - 500. The upper half counts
        /// registers up from 128, with values from dramV to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int CH1idx = 0;

            // getVol with bHWAction reads the Vol6 register and sets CH1idx to its position, or to
            // -1 when the byte is not in Vol6ToSMBVal. As a side effect it also updates m_Vol6
            // when the byte is found.
            getVol((int)SYSTEMINFOR.Vol6, ref CH1idx, true);

            // Integer halving: a register read of 0x00 gives index 60, value 120000, so dramV =
            // 60000. Any unmatched read falls back to that same 60000.
            long dramV = CH1idx >= 0 ? vt.Vol6[CH1idx] / 2 : 60000;

            const long stopReg1 = 1;
            const long chgMode = 128;

            long stopV1 = dramV - 500;
            long chgModeV = dramV;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Trace with dramV = 60000: stopV1 = 59500 and tmpStopIdx = (59500 - 12000) / 500 + 1
            // = 96. The loop then adds registers 96 down to 1 with values 12000 + (96 - i) * 500,
            // i.e. 12000 to 59500.
            int tmpStopIdx = (int)(((stopV1 - 12000) / 500)) + 1;

            for (int i = tmpStopIdx; i >= stopReg1; i--)
            {
                // The clamp only matters when tmpStopIdx exceeds 127, which needs dramV of 76000
                // or more. The lowest values then share register 0x7f, and IndexOf on 0x7f returns
                // index 0.
                vt.DDRRef2ToSMBVal.Add(i > 0x7f ? 0x7f : i);//ReOrder Register Value 127 = 0x7f
                vt.DDRRef2.Add(12000 + Math.Abs((i - tmpStopIdx) * (stopV1 - 12000) / (stopReg1 - tmpStopIdx)));
            }

            // With dramV = 60000, chgStopIdx = (123500 - 60000) / 500 + 128 = 255. The loop adds
            // registers 128 to 255 with values 60000 + (i - 128) * 500, up to 123500. Register
            // 0x80 therefore holds dramV, which getVolDefault and getVol's 0x00-to-0x80 fold both
            // depend on.
            int chgStopIdx = (int)(((123500 - chgModeV) / 500)) + (int)chgMode;

            for (int i = (int)chgMode; i <= chgStopIdx; i++)
            {
                // The last step, i = 255, is clamped to 0xfe. With dramV = 60000, both 123000 and
                // 123500 are written as 0xfe, and a read of 0xfe resolves to the first of them,
                // 123000.
                vt.DDRRef2ToSMBVal.Add(i > 0xfe ? 0xfe : i);
                vt.DDRRef2.Add(chgModeV + Math.Abs((i - chgMode) * (123500 - chgModeV) / (chgStopIdx - chgMode)));
            }
        }


        /// <summary>
        /// Gives the layout buildRefVolTable2 produces at dramV = 60000, except that 0xff is kept
        /// rather than clamped. Register 0x60 down to 0x01 gives 12000 to 59500 in 500 steps (96
        /// entries), and 0x80 to 0xff gives 60000 to 123500 (128 entries).
        /// </summary>
        private void buildRefVolTable3()
        {
            const int RegVol3_9 = 0x60;
            for (int i = RegVol3_9; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - RegVol3_9) * (59500 - 12000) / (0x01 - RegVol3_9)));
            }

            const int RegVol3_15 = 0x80;
            for (int i = RegVol3_15; i <= 0xff; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - RegVol3_15) * (123500 - 60000) / (0xff - RegVol3_15)));
            }
        }

        /// <summary>
        /// Same register-to-value mapping as buildVolTable4, into the DDRRef4 lists.
        /// buildRefVolTable6 and buildRefVolTable8 repeat it into their own lists, so each of the
        /// three can change without touching the others.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 0xa8) * (99000 - 60000) / (0x81 - 0xa8)));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (200000 - 100000) / 0x64));
            }
        }

        /// <summary>
        /// Same values as buildVolTable1, into DDRRef5: a -1 placeholder, then 60000 to 215500 in
        /// steps of 500. RefVol5 is read from the BIOS or getGTOffset and written through setGTVol,
        /// so there is no register list, and getVolDefault lands on the placeholder.
        /// </summary>
        private void buildRefVolTable5()
        {
            long startValue = 0x000EA60;
            long stopValue = 215500;
            long temp = 0;

            int idx = 0; //table Idx
            vt.DDRRef5.Add(-1);
            do
            {
                temp = startValue + (0x01F4 * idx);
                vt.DDRRef5.Add(temp);
                idx++;
            } while (temp != stopValue);
        }

        private void buildRefVolTable6()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 0xa8) * (99000 - 60000) / (0x81 - 0xa8)));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (200000 - 100000) / 0x64));
            }
        }

        /// <summary>
        /// Register 0x28 down to 0x01 gives 60000 to 99000 (40 entries), and 0x80 to 0xe4 gives
        /// 100000 to 200000 (101 entries). The upper half starts at 0x80, not 0x00. That is why
        /// getVol treats a read of 0x00 as 0x80 for RefVol7, and why getVolDefault looks up 0x80
        /// (index 40, 100000).
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 0x28; i >= 0x01; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 0x28) * (99000 - 60000) / (0x01 - 0x28)));
            }

            for (int i = 0x80; i <= 0xE4; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 0x80) * (200000 - 100000) / (0xE4 - 0x80)));
            }
        }


        private void buildRefVolTable8()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 0xa8) * (99000 - 60000) / (0x81 - 0xa8)));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (200000 - 100000) / 0x64));
            }
        }

        /// <summary>
        /// Same mapping as buildVolTable3: 60000 to 200000 in steps of 1000, across registers
        /// 0xa3..0x81 and then 0x00..0x69.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 0xa3; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 0xa3) * (94000 - 60000) / (0x81 - 0xa3)));
            }

            for (int i = 0x00; i <= 0x69; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * (200000 - 95000) / 0x69));
            }
        }

        /// <summary>
        /// Register 0x8a down to 0x81 gives 320000 to 329000 (10 entries), and 0x00 to 0x50 gives
        /// 330000 to 410000 (81 entries). The default register 0x00 is index 10, value 330000.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 0x8a; i >= 0x81; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 0x8a) * (329000 - 320000) / (0x81 - 0x8a)));
            }

            for (int i = 0x00; i <= 0x50; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * (410000 - 330000) / 0x50));
            }
        }
        #endregion

        /// <summary>
        /// Returns the item's value in volts, or, for RingRatio, its list position divided by
        /// 100000; pos1 receives the position. pos1 starts at 0 and is reassigned only when
        /// bHWAction is true and the item's label is non-empty. A cached call therefore reports
        /// position 0 and returns the m_ field's last value. After a live read, pos1 is -1 if the
        /// value is not in the list, and the m_ field keeps its earlier value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fVol = 0;
            byte SMBOffset = 0x00;
            List<string> parmInput = new List<string>();
            String strValue2 = "";
            bool bln_out = false;

            pos1 = 0;

            SYSTEMINFOR sInfor = (SYSTEMINFOR)Vol;
            switch (sInfor)
            {
                case SYSTEMINFOR.RingRatio //3
                    :

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {

                        // An INI Ring entry takes precedence over the BIOS. A failed BIOS read, or
                        // text that StringToInt rejects with an exception, yields -1, which is
                        // then looked up in vt.RingRatio.
                        strValue2 = read_INI.IniReadValue("VOL", "Ring");

                        if (string.IsNullOrWhiteSpace(strValue2))
                        {
                            strValue2 = Class_MSIBIOSDataService.GetBIOS(ref parmInput, "Ring Ratio", ref bln_out);
                            if (bln_out)
                            {
                                try
                                {
                                    fVol = Class_LogMessage.StringToInt(strValue2);
                                }
                                catch (Exception)
                                {
                                    fVol = -1;
                                }
                            }
                            else
                                fVol = -1;
                        }
                        else
                            fVol = Convert.ToInt16(strValue2);

                        pos1 = vt.RingRatio.IndexOf(fVol);
                    }

                    // The ratio is replaced by its position, so the return is pos1 / 100000
                    // (position 8 returns 0.00008). Callers get the ratio index from pos1.
                    fVol = pos1;
                    break;

                case SYSTEMINFOR.Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // setVol writes the CPU flag as on after a Vol1 write; once it is set, the
                        // BIOS is skipped and getVCoreOffset supplies the value. Otherwise GetBIOS
                        // is tried first and GetBIOSC second, with a trailing space in the item
                        // name on the second call. A positive BIOS number is scaled by 100: 1200
                        // becomes 120000 and is returned as 1.2. Zero, negatives, parse exceptions
                        // and failed reads fall back to getVCoreOffset.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            strValue2 = Class_MSIBIOSDataService.GetBIOS(ref parmInput, "CPU Core Voltage", ref bln_out);
                            if (!bln_out)
                                strValue2 = Class_MSIBIOSDataService.GetBIOSC(ref parmInput, "CPU Core Voltage ", "Overclocking", ref bln_out, "", "", 1);
                            if (bln_out)
                            {
                                try
                                {
                                    int iVal = (int)Class_LogMessage.StringToInt(strValue2);

                                    m_Vol1 = iVal > 0 ? iVal * 100 : this.getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = this.getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = this.getVCoreOffset();
                        }
                        else
                            m_Vol1 = this.getVCoreOffset();

                        // Snaps the value to the vt.Vol1 entry GetVoltageDiscount ranks lowest.
                        // OrderBy is stable, so ties go to the earliest entry. First throws on an
                        // empty sequence, so this branch needs vt.Vol1 built. m_Vol1 is then
                        // replaced by the list entry, which may be the -1 placeholder if that
                        // ranks first.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(this.m_Vol1, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    fVol = m_Vol1;
                    break;

                case SYSTEMINFOR.Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                    {
                        // The pv3203 reading is multiplied by 100 into list units, and setVol
                        // divides by 100 when writing, so the two conversions are inverses.
                        m_Vol2 = pv3203.getVolReg(0x20) * 100;

                        // Same snapping as Vol1, but here the snapped value is stored first and
                        // its position is looked up afterwards.
                        this.m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(this.m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);

                    }
                    fVol = m_Vol2;
                    break;

                case SYSTEMINFOR.Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        // Reads through ByteRead with the same arguments setVol writes to. A byte
                        // of 0x80 is folded onto 0x00 because these lists have no 0x80 entry and
                        // 0x00 opens their upper half; without the fold, a read of 0x80 would give
                        // pos1 = -1. Vol4, Vol5, Vol6, RefVol, RefVol4, RefVol6, RefVol8, RefVol9
                        // and RefVol10 use the same fold.
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        // Trace: a read of 0x10 is found at index 35 + 16 = 51 and gives 111000.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fVol = m_Vol3;
                    break;

                case SYSTEMINFOR.Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fVol = m_Vol4;
                    break;

                case SYSTEMINFOR.Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fVol = m_Vol5;
                    break;

                case SYSTEMINFOR.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        // buildRefVolTable2 and setVol call this branch with bHWAction true to
                        // learn the current Vol6 position. Trace: a read of 0x05 is index 65,
                        // value 125000.
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fVol = m_Vol6;
                    break;

                case SYSTEMINFOR.RefVol:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol) != "")
                    {
                        // Trace: a read of 0x02 is index 128, value 252000.
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol1;
                    break;

                case SYSTEMINFOR.RefVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        // These lists start their upper half at 0x80 and contain no 0x00, so the
                        // fold runs the other way: a read of 0x00 is treated as 0x80, the entry
                        // that holds dramV. RefVol7 uses the same 0x00-to-0x80 fold.
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));

                        if (SMBOffset == 0x00) SMBOffset = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol2;
                    break;

                case SYSTEMINFOR.RefVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        // Reads 0x28 with 0x02, but resolves the byte through vt.DDRRef2ToSMBVal
                        // and vt.DDRRef2, the lists RefVol2 uses. Its positions and values
                        // therefore follow the RefVol2 layout, as in setVol, getVolDefault,
                        // IsWarningLevel and getWarningLevel.
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        if (SMBOffset == 0x00) SMBOffset = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol3;
                    break;

                case SYSTEMINFOR.RefVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fVol = m_RefVol4;
                    break;

                case SYSTEMINFOR.RefVol5:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                        // Mirrors the Vol1 branch: the GPU flag, GetBIOS then GetBIOSC for the GT
                        // item, and getGTOffset as the fallback. GetBIOSC receives "false" here
                        // where the Vol1 branch passes an empty string.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            strValue2 = Class_MSIBIOSDataService.GetBIOS(ref parmInput, "CPU GT Voltage", ref bln_out);
                            if (!bln_out)
                                strValue2 = Class_MSIBIOSDataService.GetBIOSC(ref parmInput, "CPU GT Voltage ", "Overclocking", ref bln_out, "false", "", 1);
                            if (bln_out)
                            {
                                try
                                {
                                    int iVal = (int)Class_LogMessage.StringToInt(strValue2);

                                    m_RefVol5 = iVal > 0 ? iVal * 100 : getGTOffset();
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();

                        // Snapped to the DDRRef5 entry GetVoltageDiscount ranks lowest, as for
                        // Vol1. An empty DDRRef5 makes First throw.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(this.m_RefVol5, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fVol = m_RefVol5;
                    break;

                case SYSTEMINFOR.RefVol6:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fVol = m_RefVol6;
                    break;

                case SYSTEMINFOR.RefVol7:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                    {
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));

                        if (SMBOffset == 0x00) SMBOffset = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fVol = m_RefVol7;
                    break;

                case SYSTEMINFOR.RefVol8:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                    {
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fVol = m_RefVol8;
                    break;

                case SYSTEMINFOR.RefVol9:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol9) != "")
                    {
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fVol = m_RefVol9;
                    break;

                case SYSTEMINFOR.RefVol10:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol10) != "")
                    {
                        // Reads the same pair as the Vol6 branch but resolves it against the
                        // DDRRef10 lists, so one byte gives different values: 0x05 is 125000 for
                        // Vol6 and 335000 here.
                        SMBOffset = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (SMBOffset == 0x80) SMBOffset = 0x00;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBOffset);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count()))
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    fVol = m_RefVol10;
                    break;

                case SYSTEMINFOR.VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // getVolOffset's argument does not follow the item number: VolOffset1
                        // passes 0, VolOffset2 passes 2, VolOffset3 passes 1, and VolOffset4 to
                        // VolOffset6 pass 3 to 5. setVol uses the same mapping, so both sides must
                        // change together.
                        m_VolOffset1 = this.getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }

                    fVol = this.m_VolOffset1;
                    break;
                case SYSTEMINFOR.VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }

                    fVol = m_VolOffset2;
                    break;
                case SYSTEMINFOR.VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }

                    fVol = this.m_VolOffset3;
                    break;
                case SYSTEMINFOR.VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }

                    fVol = this.m_VolOffset4;
                    break;
                case SYSTEMINFOR.VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }

                    fVol = this.m_VolOffset5;
                    break;
                case SYSTEMINFOR.VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }

                    fVol = this.m_VolOffset6;
                    break;
                case SYSTEMINFOR.SystempCur:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SystempCur) != "")
                    {
                        // A single read with no retry. The reading is multiplied by 100 and then
                        // divided by 100000, so a reading of 1500 returns 1.5.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }


                    fVol = this.m_HWVol1 * 100;
                    break;
                case SYSTEMINFOR.CPUFanSpeed:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUFanSpeed) != "")
                    {
                        // Re-reads while the result is zero or negative, up to seven reads in all:
                        // MAXTRY counts 0 to 6, and the break fires after the read made with
                        // MAXTRY at 6. A value still non-positive after that is kept. This channel
                        // is doubled before storing, so a reading of 600 returns 1.2.
                        int MAXTRY = 0;
                        do
                        {
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (MAXTRY > 5)
                                break;
                            MAXTRY++;
                        } while (m_HWVol2 <= 0);
                    }
                    fVol = this.m_HWVol2 * 100;
                    break;
                case SYSTEMINFOR.SYSFanSpeed:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFanSpeed) != "")
                    {
                        int MAXTRY = 0;

                        do
                        {
                            // Same retry pattern without doubling. Channel 0x86 is also read by
                            // the VccioMem and VccsaCur branches, each into its own field.
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (MAXTRY > 5)
                                break;
                            MAXTRY++;
                        } while (m_HWVol3 <= 0);
                    }
                    fVol = this.m_HWVol3 * 100;
                    break;
                case SYSTEMINFOR.CPURatio_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPURatio_VID) != "")
                    {
                        int MAXTRY = 0;

                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (MAXTRY > 5)
                                break;
                            MAXTRY++;
                        } while (m_HWVol4 <= 0);
                    }
                    fVol = this.m_HWVol4 * 100;
                    break;
                case SYSTEMINFOR.VccioCur:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccioCur) != "")
                    {
                        int MAXTRY = 0;

                        do
                        {
                            // Doubled like CPUFanSpeed before the retry test, so the loop
                            // condition sees the doubled value.
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (MAXTRY > 5)
                                break;
                            MAXTRY++;
                        } while (m_HWVol5 <= 0);
                    }
                    fVol = this.m_HWVol5 * 100;
                    break;
                case SYSTEMINFOR.VccioMem:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccioMem) != "")
                    {
                        int MAXTRY = 0;

                        do
                        {
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (MAXTRY > 5)
                                break;
                            MAXTRY++;
                        } while (m_HWVol6 <= 0);
                    }
                    fVol = this.m_HWVol6 * 100;
                    break;
                case SYSTEMINFOR.VccsaCur:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccsaCur) != "")
                    {
                        int MAXTRY = 0;

                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (MAXTRY > 5)
                                break;
                            MAXTRY++;
                        } while (m_HWVol7 <= 0);
                    }
                    fVol = this.m_HWVol7 * 100;
                    break;
            }

            // Float division turns list units into volts without truncation: 120000 becomes 1.2.
            float result = fVol / 100000;
            return result;
        }

        /// <summary>
        /// Returns the list position of the item's default as a double. It returns -1 for an item
        /// with no case, or when IndexOf finds nothing. Register-backed items take the position of
        /// register 0x00, or of 0x80 for layouts whose upper half starts there. Value-only lists
        /// look up a fixed default value. The lists must already be built, since Vol1, Vol2 and
        /// RefVol5 read element 0 directly.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dVol = -1;
            SYSTEMINFOR sInfor = (SYSTEMINFOR)Vol;
            switch (sInfor)
            {
                case SYSTEMINFOR.RingRatio:
                    dVol = 0;
                    break;
                case SYSTEMINFOR.CPURatio:
                    int maxRatio = 0;
                    int minRatio = 0;
                    // The default is the position of the maximum non-turbo ratio in vt.Multiplier,
                    // or -1 if that ratio is not listed.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    dVol = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case SYSTEMINFOR.GPURatio:
                    if (SystemInfor((int)SYSTEMINFOR.GPUFreq) != "")
                    {
                        int ratio = 0;


                        // Reads the current ratio from a fixed physical memory address and returns
                        // its position in vt.GPURatio. The gate checks the GPUFreq label, which
                        // SystemInfor returns as "1" unconditionally.
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        dVol = Convert.ToDouble(vt.GPURatio.IndexOf(ratio));
                    }
                    break;
                case SYSTEMINFOR.Vol1:
                    long defVol1 = 120000;
                    // With buildVolTable1's placeholder at index 0 this test is true, so the
                    // 120000 default becomes -1 and the result is 0. 120000 itself sits at index
                    // 121.
                    if (vt.Vol1[0] < 0)
                        defVol1 = -1;

                    dVol = vt.Vol1.IndexOf(defVol1);
                    break;
                case SYSTEMINFOR.Vol2:
                    // vt.Vol2 has no placeholder, so 105000 itself is looked up and found at index
                    // 45.
                    long defVol2 = 105000;
                    if (vt.Vol2[0] < 0)
                        defVol2 = -1;

                    dVol = vt.Vol2.IndexOf(defVol2);
                    break;
                case SYSTEMINFOR.Vol3:
                    // Index 35 for Vol3 (95000). The next cases give 40 for Vol4 (100000), and 60
                    // for Vol5 and Vol6 (120000).
                    dVol = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.Vol4:
                    dVol = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.Vol5:
                    dVol = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.Vol6:
                    dVol = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.RefVol:
                    dVol = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.RefVol2:
                case SYSTEMINFOR.RefVol3:
                    // Position of register 0x80, which holds dramV: index 96 when
                    // buildRefVolTable2 ran with dramV = 60000.
                    dVol = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case SYSTEMINFOR.RefVol4:
                    dVol = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.RefVol5:
                    long defRefVol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defRefVol5 = -1;

                    dVol = vt.DDRRef5.IndexOf(defRefVol5);
                    break;
                case SYSTEMINFOR.RefVol6:
                    dVol = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.RefVol7:
                    dVol = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case SYSTEMINFOR.RefVol8:
                    dVol = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.RefVol9:
                    dVol = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.RefVol10:
                    dVol = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case SYSTEMINFOR.VolOffset1:
                case SYSTEMINFOR.VolOffset2:
                case SYSTEMINFOR.VolOffset3:
                case SYSTEMINFOR.VolOffset4:
                case SYSTEMINFOR.VolOffset5:
                case SYSTEMINFOR.VolOffset6:
                    // All six offset items take the position of 0 in vt.VolOffset2. That is index
                    // 0 when the list is filled, and -1 when it is empty.
                    dVol = vt.VolOffset2.IndexOf(0x00);
                    break;
            }
            return dVol;
        }

        /// <summary>
        /// Reports whether position pos of item Vtype is at or above that item's _Upper threshold;
        /// only FSB also tests a lower bound. pos indexes the list directly, so it must be in range
        /// or the indexer throws. Any item without a case, RefVol9 and RefVol10 included, returns
        /// false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;

            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) ||
                       (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Vol1:
                    // The -1 placeholder at index 0 is below the threshold, so position 0 does not
                    // warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RefVol:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RefVol2:
                case SYSTEMINFOR.RefVol3:
                    // RefVol2 and RefVol3 share this check on DDRRef2. With dramV = 60000, the
                    // 81000 limit sits at index 96 + 42 = 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RefVol4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RefVol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RefVol6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RefVol7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VolOffset1:
                case SYSTEMINFOR.VolOffset2:
                    // VolOffset1 and VolOffset2 are both judged on the VolOffset2 list, whose
                    // entries match VolOffset1 position for position.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VolOffset4:
                case SYSTEMINFOR.VolOffset5:
                case SYSTEMINFOR.VolOffset6:
                    // VolOffset4 to VolOffset6 share the VolOffset4 list and its 20000 limit,
                    // which is index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }

            return bWarning;
        }

        /// <summary>
        /// Returns the warning band as list positions through minIndex and maxIndex. For FSB, both
        /// come from exact lookups of 97 and 103, falling back to the first and last positions. For
        /// every other item, minIndex is 0 and maxIndex is the position of the entry
        /// GetVoltageDiscount ranks lowest against the _Upper threshold; First throws if that list
        /// is empty. An unlisted Vtype leaves both refs as passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {

            String currValue = "";
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case SYSTEMINFOR.Vol1:
                    bool success = true;
                    currValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int Vol1Val = (int)Convert.ToDouble(currValue);

                    if (vt.Vol1.IndexOf(Vol1Val) > -1)
                        maxIndex = vt.Vol1.IndexOf(Vol1Val);
                    else
                        maxIndex = 0; //Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.Vol2:

                    success = true;
                    // From here on the chosen entry is used as a long directly, without the string
                    // round trip the Vol1 case makes.
                    long Vol2Val = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(Vol2Val) > -1)
                        maxIndex = vt.Vol2.IndexOf(Vol2Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.Vol3:
                    success = true;
                    long Vol3Val = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(Vol3Val) > -1)
                        maxIndex = vt.Vol3.IndexOf(Vol3Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.Vol4:

                    success = true;
                    long Vol4Val = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(Vol4Val) > -1)
                        maxIndex = vt.Vol4.IndexOf(Vol4Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.Vol5:

                    success = true;
                    long Vol5Val = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(Vol5Val) > -1)
                        maxIndex = vt.Vol5.IndexOf(Vol5Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.Vol6:

                    success = true;
                    long Vol6Val = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(Vol6Val) > -1)
                        maxIndex = vt.Vol6.IndexOf(Vol6Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.RefVol:

                    success = true;
                    long RefVolVal = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(RefVolVal) > -1)
                        maxIndex = vt.DDRRef.IndexOf(RefVolVal);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.RefVol2:
                case SYSTEMINFOR.RefVol3:

                    success = true;
                    long RefVol2Val = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(RefVol2Val) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(RefVol2Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.RefVol4:

                    success = true;
                    long RefVol4Val = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(RefVol4Val) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(RefVol4Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.RefVol5:

                    success = true;
                    long RefVol5Val = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(RefVol5Val) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(RefVol5Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.RefVol6:

                    success = true;
                    long RefVol6Val = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(RefVol6Val) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(RefVol6Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.RefVol7:

                    success = true;
                    long RefVol7Val = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(RefVol7Val) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(RefVol7Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.RefVol8:

                    success = true;
                    long RefVol8Val = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(RefVol8Val) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(RefVol8Val);
                    else
                        maxIndex = 0;//Not Found! use default.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.VolOffset1:
                case SYSTEMINFOR.VolOffset2:

                    success = true;
                    // Offset items fall back to the last position, not 0, when the lookup fails.
                    // VolOffset1 and VolOffset2 share the VolOffset1 list and VolOffset1_Upper
                    // (5000, index 50).
                    long VolOffsetVal1 = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(VolOffsetVal1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(VolOffsetVal1);
                    else
                        maxIndex = (vt.VolOffset1.Count - 1);//Not Found! use max.

                    success = false;

                    minIndex = 0;

                    break;
                case SYSTEMINFOR.VolOffset3:

                    success = true;
                    long VolOffsetVal2 = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(VolOffsetVal2) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(VolOffsetVal2);
                    else
                        maxIndex = (vt.VolOffset3.Count - 1);//Not Found! use max.

                    success = false;

                    minIndex = 0;

                    break;

                case SYSTEMINFOR.VolOffset4:
                case SYSTEMINFOR.VolOffset5:
                case SYSTEMINFOR.VolOffset6:

                    success = true;
                    // VolOffset4 to VolOffset6 share VolOffset4_Upper: 20000 sits at index 200 of
                    // the offset lists.
                    long VolOffsetVal3 = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(VolOffsetVal3) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(VolOffsetVal3);
                    else
                        maxIndex = (vt.VolOffset4.Count - 1);//Not Found! use max.

                    success = false;

                    minIndex = 0;

                    break;
            }

        }

        /// <summary>
        /// Writes the value at position pos of the item's list to hardware, through the SMBus
        /// service, pv3203, the CPU-side setters or setVolOffset. Each path except the GPIO calls
        /// is gated on a non-empty SystemInfor label. pos is used as a direct index, so it must be
        /// valid for that list; getVol and getVolDefault return positions in the same lists.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        this.setRingMutilper(vt.RingRatio[pos]);
                    break;
                case SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // The same list value goes to setVol1 and setRingVol, then the INI CPU
                        // flag is set to on. Later live getVol calls for Vol1 then skip the BIOS
                        // and use getVCoreOffset.
                        this.setVol1((int)vt.Vol1[pos]);
                        this.setRingVol((int)vt.Vol1[pos]);

                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        pv3203.setVolReg(0x20, (int)vt.Vol2[pos] / 100);
                    break;
                case SYSTEMINFOR.Vol3:

                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, (vt.Vol3ToSMBVal[pos]) == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.Vol4:

                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, (vt.Vol4ToSMBVal[pos]) == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.Vol5:

                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, (vt.Vol5ToSMBVal[pos]) == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.Vol6:


                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        int CPUVcoreOffset = 0;
                        // Reads the live register so stepping starts from the rail's current table
                        // index. CPUVcoreOffset comes back as -1 when the register value is not in
                        // Vol6ToSMBVal, and pos is then written directly.
                        getVol((int)SYSTEMINFOR.Vol6, ref CPUVcoreOffset, true);
                        if (CPUVcoreOffset < 0) CPUVcoreOffset = pos;

                        // Moves from the current position to pos by at most five list positions
                        // per write, writing each intermediate register. Trace: from 60 up to 72
                        // the writes are at 65, 70 and 72; from 72 down to 60 they are at 67, 62
                        // and 60. When the current position already equals pos, the upward branch
                        // writes pos once and exits.
                        if (pos >= CPUVcoreOffset)
                        {
                            while (true)
                            {
                                CPUVcoreOffset = (pos > (CPUVcoreOffset + 5) ? (CPUVcoreOffset + 5) : pos);

                                Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.Vol6ToSMBVal[CPUVcoreOffset]) == 0x80 ? 0x00 : vt.Vol6ToSMBVal[CPUVcoreOffset]);

                                if (pos == CPUVcoreOffset)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                CPUVcoreOffset = (pos < (CPUVcoreOffset - 5) ? (CPUVcoreOffset - 5) : pos);

                                Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.Vol6ToSMBVal[CPUVcoreOffset]) == 0x80 ? 0x00 : vt.Vol6ToSMBVal[CPUVcoreOffset]);

                                if (pos == CPUVcoreOffset)
                                    break;
                            }
                        }
                    }
                    break;
                case SYSTEMINFOR.RefVol:
                    // hw_setOutputGPIO runs before the label check. RefVol, RefVol2 and RefVol3
                    // therefore set the GPIO even when their label is empty and no byte is
                    // written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.RefVol) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, (vt.DDRRefToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);

                    break;
                case SYSTEMINFOR.RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, (vt.DDRRef2ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, (vt.DDRRef2ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, (vt.DDRRef4ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);

                    break;
                case SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                        // Mirrors Vol1: the value goes to setGTVol and the INI GPU flag is set to
                        // on, so later live reads skip the BIOS and use getGTOffset.
                        this.setGTVol((int)vt.DDRRef5[pos]);

                        this.read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case SYSTEMINFOR.RefVol6:

                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, (vt.DDRRef6ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.RefVol7:

                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, (vt.DDRRef7ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.RefVol8:

                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x03, (vt.DDRRef8ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.RefVol9:

                    if (SystemInfor((int)SYSTEMINFOR.RefVol9) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, (vt.DDRRef9ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.RefVol10:

                    // Writes the same pair as Vol6's final write, but in a single step with no
                    // ramp.
                    if (SystemInfor((int)SYSTEMINFOR.RefVol10) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.DDRRef10ToSMBVal[pos]) == 0x80 ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        this.setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        this.setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        this.setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        this.setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        this.setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        this.setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a label or flag for each item. An empty string means the item is not offered,
        /// and buildTable, getVol and setVol test for that before touching lists or hardware.
        /// Several labels depend on sMB containing "Z2", so on other boards Vol1, RefVol5, FSB and
        /// Chipet return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            String value = "";
            byte chkBios;
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.CPU:
                    value = "Intel";
                    break;
                case SYSTEMINFOR.MotherBoard:
                    value = this.sMB;
                    break;
                case SYSTEMINFOR.RingRatioVendor:
                    value = "Intel";
                    break;
                case SYSTEMINFOR.ExtBClkVendor:
                    value = this.sMB;
                    break;
                case SYSTEMINFOR.VoltageVendor:
                    value = "Nuvoton";
                    break;
                case SYSTEMINFOR.SuperIOVendor:
                    value = this.GetSuperIO();
                    break;
                case SYSTEMINFOR.RingRatio:
                    // RingRatio is offered only while CPU.LockMailBox() returns false; OC_HW_Item
                    // applies the same test.
                    value = (this.CPU.LockMailBox() ? "" : "Ring Ratio");
                    break;
                case SYSTEMINFOR.CPURatio:
                    value = "CPU Ratio";
                    break;
                // Flag-style items use "1" as their non-empty value.
                case SYSTEMINFOR.GPUFreq:
                    value = "1";
                    break;
                case SYSTEMINFOR.GPUVol:
                    value = "1";
                    break;
                case SYSTEMINFOR.FSB:
                    // The FSB label depends on the board name, but buildTable builds vt.FSB
                    // without checking it.
                    value = (sMB.Contains("Z2") ? "Base Clock (MHz)" : "");
                    break;
                case SYSTEMINFOR.ExtBClk:
                    value = "1";
                    break;
                case SYSTEMINFOR.ProcPLLBClk:
                    value = "1";
                    break;
                case SYSTEMINFOR.Vol1:
                    value = (sMB.Contains("Z2") ? "CPU Core voltage" : "");
                    break;
                // Cases that only break leave value empty, which hides the item from the builders,
                // getVol and setVol.
                case SYSTEMINFOR.Vol2:
                    break;
                case SYSTEMINFOR.Vol3:
                    break;
                case SYSTEMINFOR.Vol4:
                    break;
                case SYSTEMINFOR.Vol5:
                    break;
                case SYSTEMINFOR.Vol6:
                    // Returned on every board, so the Vol6 list, its live read and its ramped
                    // write are enabled everywhere.
                    value = "DRAM voltage";
                    break;
                case SYSTEMINFOR.RefVol_VID:
                    value = "DDR VREF";
                    break;
                case SYSTEMINFOR.RefVol:
                    break;
                case SYSTEMINFOR.RefVol2:
                    break;
                case SYSTEMINFOR.RefVol3:
                    break;
                case SYSTEMINFOR.RefVol4:
                    break;
                case SYSTEMINFOR.RefVol5:
                    value = (sMB.Contains("Z2") ? "GT voltage" : "");
                    break;
                case SYSTEMINFOR.RefVol6:
                    break;
                case SYSTEMINFOR.RefVol7:
                    // Returned unconditionally, which enables the RefVol7 list and its register.
                    value = "PCH voltage";
                    break;
                case SYSTEMINFOR.RefVol8:
                    break;
                case SYSTEMINFOR.RefVol9:
                    break;
                case SYSTEMINFOR.RefVol10:
                    break;
                case SYSTEMINFOR.VolOffset1:
                    break;
                case SYSTEMINFOR.VolOffset2:
                    break;
                case SYSTEMINFOR.VolOffset3:
                    break;
                case SYSTEMINFOR.VolOffset4:
                    break;
                case SYSTEMINFOR.VolOffset5:
                    break;
                case SYSTEMINFOR.VolOffset6:
                    break;
                case SYSTEMINFOR.VccioCur:
                    break;
                case SYSTEMINFOR.VccioMem:
                    break;
                case SYSTEMINFOR.VccsaCur:
                    break;
                case SYSTEMINFOR.SystempCur:
                    break;
                case SYSTEMINFOR.CPUFanSpeed:
                    break;
                case SYSTEMINFOR.SYSFanSpeed:
                    break;
                case SYSTEMINFOR.CPURatio_VID:
                    break;
                case SYSTEMINFOR.SystempThreshold:
                    break;
                case SYSTEMINFOR.CPUFanCtl1:
                    value = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPUFanCtl2:
                    break;
                case SYSTEMINFOR.SYSFanCtl:
                    value = "SYS fan 1";
                    break;
                case SYSTEMINFOR.SYSFanCtl2:
                    break;
                case SYSTEMINFOR.SYSFanCtl3:
                    break;
                case SYSTEMINFOR.SYSFanCtl4:
                    break;
                case SYSTEMINFOR.CPUFanCtl3:
                    break;
                case SYSTEMINFOR.PCBName:
                    value = "1";
                    break;
                case SYSTEMINFOR.Chipet:
                    value = (sMB.Contains("Z2") ? "1" : "");
                    break;
                case SYSTEMINFOR.DB:
                    value = "";
                    break;
                case SYSTEMINFOR.CPUSensor:
                    value = "CPU";
                    break;
                case SYSTEMINFOR.SYSSensor:
                    value = "System";
                    break;
                case SYSTEMINFOR.TPU1:
                    value = "";
                    break;
                case SYSTEMINFOR.IntelCPU:
                    value = "Intel";
                    break;
                case SYSTEMINFOR.GPUCounter:
                    break;
                case SYSTEMINFOR.MediaCard:
                    value = "Realtek";
                    break;
                case SYSTEMINFOR.SupportA75:
                    value = "1";
                    break;
                case SYSTEMINFOR.MBBios:
                    // Shifting the byte right by 7 leaves only bit 7, so the result is "1" when
                    // that bit is set: 0x80 and 0xff give "1", 0x7f gives empty.
                    chkBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = (chkBios >> 7 == 0x01 ? "1" : "");
                    break;
                case SYSTEMINFOR.MBFlag:
                    chkBios = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 and shifting by 6 isolates bit 6: 0x40 and 0xc0 give "1",
                    // 0x80 gives empty.
                    chkBios &= 0x40;
                    value = (chkBios >> 6 == 0x01 ? "1" : "");
                    break;
            }

            return value;

        }

        /// <summary>
        /// Returns the display label for an item from the application's WPF resources. It is gated
        /// like SystemInfor: RingRatio on LockMailBox, Vol1 and RefVol5 on sMB containing "Z2".
        /// FindResource throws when a key is absent from the resources, so each key used here must
        /// exist. The fan items return fixed English text instead of resource strings.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            String value = "";
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.RingRatio:
                    value = (this.CPU.LockMailBox() ? "" : Application.Current.FindResource("m_Ringratio").ToString());
                    break;
                case SYSTEMINFOR.Vol1:
                    value = (this.sMB.Contains("Z2") ? Application.Current.FindResource("m_CPUCore_V").ToString() : "");
                    break;
                case SYSTEMINFOR.Vol2:
                    break;
                case SYSTEMINFOR.Vol3:
                    break;
                case SYSTEMINFOR.Vol4:
                    break;
                case SYSTEMINFOR.Vol5:
                    break;
                case SYSTEMINFOR.Vol6:
                    value = Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case SYSTEMINFOR.RefVol_VID:
                    break;
                case SYSTEMINFOR.RefVol:
                    break;
                case SYSTEMINFOR.RefVol2:
                    break;
                case SYSTEMINFOR.RefVol3:

                    break;
                case SYSTEMINFOR.RefVol4:
                    break;
                case SYSTEMINFOR.RefVol5:
                    value = (this.sMB.Contains("Z2") ? Application.Current.FindResource("m_GT_V").ToString() : "");
                    break;
                case SYSTEMINFOR.RefVol6:
                    break;
                case SYSTEMINFOR.RefVol7:
                    value = Application.Current.FindResource("m_PCH_V").ToString();
                    break;
                case SYSTEMINFOR.RefVol8:
                    break;
                case SYSTEMINFOR.RefVol9:
                    break;
                case SYSTEMINFOR.RefVol10:
                    break;
                case SYSTEMINFOR.VolOffset1:
                    break;
                case SYSTEMINFOR.VolOffset2:
                    break;
                case SYSTEMINFOR.VolOffset3:
                    break;
                case SYSTEMINFOR.VolOffset4:
                    break;
                case SYSTEMINFOR.VolOffset5:
                    break;
                case SYSTEMINFOR.VolOffset6:
                    break;
                case SYSTEMINFOR.VccioCur:
                    break;
                case SYSTEMINFOR.VccioMem:
                    break;
                case SYSTEMINFOR.VccsaCur:
                    break;
                case SYSTEMINFOR.SystempCur:
                    break;
                case SYSTEMINFOR.CPUFanSpeed:
                    break;
                case SYSTEMINFOR.SYSFanSpeed:
                    break;

                case SYSTEMINFOR.CPURatio_VID:
                    break;
                case SYSTEMINFOR.SystempThreshold:
                    break;
                case SYSTEMINFOR.CPUFanCtl1:
                    value = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPUFanCtl2:
                    break;
                case SYSTEMINFOR.SYSFanCtl:
                    value = "SYS fan 1";
                    break;
                case SYSTEMINFOR.SYSFanCtl2:
                    break;
                case SYSTEMINFOR.SYSFanCtl3:
                    break;
                case SYSTEMINFOR.SYSFanCtl4:
                    break;
                // CPUView and SYSView also come from resources, with no board check.
                case SYSTEMINFOR.CPUView:
                    value = Application.Current.FindResource("m_CPU").ToString();
                    break;
                case SYSTEMINFOR.SYSView:
                    value = Application.Current.FindResource("m_SYS").ToString();
                    break;
                case SYSTEMINFOR.PeciView:
                    break;
                case SYSTEMINFOR.RefVol6_v:
                    break;
                case SYSTEMINFOR.SmartFan1:
                    break;
                case SYSTEMINFOR.DTS1:
                    break;
                case SYSTEMINFOR.Reserve:
                    break;
                case SYSTEMINFOR.Reserve2:
                    break;
                case SYSTEMINFOR.Reserve3:
                    break;
                case SYSTEMINFOR.Reserve4:
                    break;
                case SYSTEMINFOR.Reserve5:
                    break;
                case SYSTEMINFOR.Reserve6:
                    break;
                case SYSTEMINFOR.BeepControl:
                    break;
                case SYSTEMINFOR.CPUNTC:
                    break;
                case SYSTEMINFOR.SystemNTC:
                    break;
                case SYSTEMINFOR.PECI1:
                    break;
                case SYSTEMINFOR.PECIGroup:
                    break;
                case SYSTEMINFOR.PECITemp:
                    break;
                case SYSTEMINFOR.PeciRatio:
                    break;
                case SYSTEMINFOR.ExpressDial:
                    break;
                case SYSTEMINFOR.PowerLimit:
                    break;
                case SYSTEMINFOR.PowerLimit2:
                    break;
                case SYSTEMINFOR.CPURatio:
                    break;
                case SYSTEMINFOR.FSB:
                    break;
            }

            return value;
        }
    }
}
