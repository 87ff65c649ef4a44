/*
 * Defines this board's adjustable voltage and ratio tables, along with the default, warning and
 * range queries over them. The constructor builds the tables, and each voltage builder fills
 * parallel lists in vt: a value list in units that getVol divides by 100000 (120000 reads as 1.2),
 * and, for rails driven over SMBus, a register-code list at the same positions. The read, write,
 * default and warning methods all address these lists by position, so a position only has meaning
 * for the table it came from. Indexing into a table that was never built throws.
 */
namespace CommandCenter.MB.Z170
{
    using CommandCenter;
    using CommandCenter.Class;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    internal partial class MS7A12_1 : Mainboard
    {
        /// <summary>
        /// Opens the settings file that getVol and setVol use to remember whether the core voltage
        /// was written here, then builds setting indices 0 through 27. Parallel.For runs the
        /// indices concurrently and in no fixed order, so no builder can rely on another having run
        /// first. This applies to buildRefVolTable2, which reads the Vol6 table through getVol.
        /// </summary>
        public MS7A12_1()
        {
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            Parallel.For(0, 28, delegate (int i)
            {
                // Logs each index under its SYSTEMINFOR enum name; ToString falls back to the
                // number for a value the enum does not define.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR) i).ToString()), false);
                this.buildTable(i);
            });
        }

        /// <summary>
        /// Returns, as a double, the position of the entry treated as the default for a setting. It
        /// returns -1 when the setting is not listed or the default value is not in its table. The
        /// result is a position in the same table that getVol and setVol index.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double num = -1.0;
            switch (Vol)
            {
                case 0:
                    if (this.SystemInfor(1, 0) != "")
                    {
                        // The raw value read from this fixed memory address is looked up in
                        // GPURatio. SystemInfor(1) always returns "1", so this read happens on
                        // every call for index 0.
                        int gpuRatio = Class_PELRAVELCommService.readMemory(4275132824u);
                        num = Convert.ToDouble(this.vt.GPURatio.IndexOf(gpuRatio));
                    }
                    break;

                case 3:
                {
                    float ringRatio = this.getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 83 maps to position 0; any other value is
                    // truncated before the lookup, so 42.7 is searched as 42.
                    if (((int) ringRatio == 0) || ((int) ringRatio == 83))
                    {
                        num = 0.0;
                    }
                    else
                    {
                        num = this.vt.RingRatio.IndexOf((float) ((int) ringRatio));
                    }
                    break;
                }
                case 4:
                {
                    int maxRatio = 0;
                    int minRatio = 0;
                    // The highest non-turbo ratio reported for the CPU gives the default position;
                    // a ratio missing from Multiplier gives -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    num = this.vt.Multiplier.IndexOf((float) maxRatio);
                    break;
                }
                case 6:
                {
                    // Through getVol's division by 100000, 120000 reads as 1.2. buildVolTable1
                    // always stores -1 first, so in a built table the branch below searches for -1
                    // and the result is position 0. Vol1[0] throws if the table is empty.
                    long defaultVol = 120000L;
                    if (this.vt.Vol1[0] < 0L)
                    {
                        defaultVol = -1L;
                    }
                    num = this.vt.Vol1.IndexOf(defaultVol);
                    break;
                }
                case 7:
                    // SMBus rail defaults are the position of a fixed register code. In Vol2, code
                    // 0x80 sits at position 50, after the 50 codes 50 down to 1, and maps to
                    // 110000. In tables whose upper run starts at code 0, code 0 follows the
                    // descending run instead, for example position 35 and value 95000 in Vol3.
                    num = this.vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;

                case 8:
                    num = this.vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case 9:
                    num = this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case 10:
                    num = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case 11:
                    num = this.vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;

                case 13:
                    num = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case 14:
                case 15:
                    // Rails 14 and 15 share the DDRRef2 table. With a DRAM entry of 120000, code
                    // 0x80 in that table is at position 96 and maps to 60000.
                    num = this.vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case 16:
                    num = this.vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case 17:
                {
                    // The sentinel rule from case 6 applies: buildRefVolTable5 stores -1 first, so
                    // a built table yields position 0.
                    long defaultRefVol = 100000L;
                    if (this.vt.DDRRef5[0] < 0L)
                    {
                        defaultRefVol = -1L;
                    }
                    num = this.vt.DDRRef5.IndexOf(defaultRefVol);
                    break;
                }
                case 18:
                    num = this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case 19:
                    num = this.vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                case 20:
                    num = this.vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case 0x17:
                case 0x18:
                case 0x19:
                case 0x1a:
                case 0x1b:
                case 0x1c:
                    // All six offset settings use the position of 0 in VolOffset2. Offset tables
                    // store code i at position i with value i*100, so this is position 0 once that
                    // table is built, and -1 while it is empty.
                    num = this.vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return num;
        }

        /// <summary>
        /// Reports whether the entry at pos is in the warning zone for setting Vtype. For FSB that
        /// means outside 97..103 inclusive; for every other listed setting it means at or above a
        /// fixed limit equal to the matching _Upper member of VOLTAGE_THRESHOLD. Unlisted settings
        /// return false, and a pos outside the table throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool flag = false;
            switch (Vtype)
            {
                case 5:
                    if ((this.vt.FSB[pos] > 103f) || (this.vt.FSB[pos] < 97f))
                    {
                        flag = true;
                    }
                    break;

                case 6:
                    // Vol1 runs from 60000 to 155000 in steps of 500, so positions holding 136000
                    // or more (1.36 after getVol's scaling) are flagged.
                    if (this.vt.Vol1[pos] >= 136000L)
                    {
                        flag = true;
                    }
                    break;

                case 7:
                    if (this.vt.Vol2[pos] >= 121000L)
                    {
                        flag = true;
                    }
                    break;

                case 8:
                    if (this.vt.Vol3[pos] >= 116000L)
                    {
                        flag = true;
                    }
                    break;

                case 9:
                    if (this.vt.Vol4[pos] >= 131000L)
                    {
                        flag = true;
                    }
                    break;

                case 10:
                    if (this.vt.Vol5[pos] >= 131000L)
                    {
                        flag = true;
                    }
                    break;

                case 11:
                    if (this.vt.Vol6[pos] >= 141000L)
                    {
                        flag = true;
                    }
                    break;

                case 13:
                    if (this.vt.DDRRef[pos] >= 281000L)
                    {
                        flag = true;
                    }
                    break;

                case 14:
                case 15:
                    // Rails 14 and 15 both read DDRRef2, the table that getVol and setVol also
                    // share between them.
                    if (this.vt.DDRRef2[pos] >= 81000L)
                    {
                        flag = true;
                    }
                    break;

                case 16:
                    if (this.vt.DDRRef4[pos] >= 131000L)
                    {
                        flag = true;
                    }
                    break;

                case 17:
                    if (this.vt.DDRRef5[pos] >= 136000L)
                    {
                        flag = true;
                    }
                    break;

                case 18:
                    if (this.vt.DDRRef6[pos] >= 131000L)
                    {
                        flag = true;
                    }
                    break;

                case 19:
                    if (this.vt.DDRRef7[pos] >= 121000L)
                    {
                        flag = true;
                    }
                    break;

                case 20:
                    if (this.vt.DDRRef8[pos] >= 131000L)
                    {
                        flag = true;
                    }
                    break;

                // Offset entries equal position*100, so the 5000 limit is first reached at
                // position 50, 10000 at 100 and 20000 at 200.
                case 0x17:
                case 0x18:
                    if (this.vt.VolOffset2[pos] >= 5000L)
                    {
                        flag = true;
                    }
                    break;

                case 0x19:
                    if (this.vt.VolOffset3[pos] >= 10000L)
                    {
                        flag = true;
                    }
                    break;

                case 0x1a:
                case 0x1b:
                case 0x1c:
                    if (this.vt.VolOffset4[pos] >= 20000L)
                    {
                        flag = true;
                    }
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Gives the slider range for a setting: minIndex is the start of the table and maxIndex is
        /// the position of the entry chosen for the warning limit. For FSB, 97 and 103 are looked
        /// up directly, falling back to the first and last positions when missing. For the other
        /// settings, the table is ordered by GetVoltageDiscount(limit, entry) and the first entry
        /// after ordering is used. OrderBy is stable, so equal keys resolve to the earliest entry,
        /// and First throws on an empty table. Unlisted settings leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    minIndex = (this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0;
                    maxIndex = (this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1);
                    break;

                case 6:
                {
                    long nearest = this.vt.Vol1.OrderBy<long, int>(p => this.GetVoltageDiscount(136000L, p)).First<long>();
                    maxIndex = (this.vt.Vol1.IndexOf(nearest) > -1) ? this.vt.Vol1.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 7:
                {
                    long nearest = this.vt.Vol2.OrderBy<long, int>(p => this.GetVoltageDiscount(121000L, p)).First<long>();
                    maxIndex = (this.vt.Vol2.IndexOf(nearest) > -1) ? this.vt.Vol2.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 8:
                {
                    long nearest = this.vt.Vol3.OrderBy<long, int>(p => this.GetVoltageDiscount(116000L, p)).First<long>();
                    maxIndex = (this.vt.Vol3.IndexOf(nearest) > -1) ? this.vt.Vol3.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 9:
                {
                    long nearest = this.vt.Vol4.OrderBy<long, int>(p => this.GetVoltageDiscount(131000L, p)).First<long>();
                    maxIndex = (this.vt.Vol4.IndexOf(nearest) > -1) ? this.vt.Vol4.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 10:
                {
                    long nearest = this.vt.Vol5.OrderBy<long, int>(p => this.GetVoltageDiscount(131000L, p)).First<long>();
                    maxIndex = (this.vt.Vol5.IndexOf(nearest) > -1) ? this.vt.Vol5.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 11:
                {
                    long nearest = this.vt.Vol6.OrderBy<long, int>(p => this.GetVoltageDiscount(141000L, p)).First<long>();
                    maxIndex = (this.vt.Vol6.IndexOf(nearest) > -1) ? this.vt.Vol6.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 13:
                {
                    long nearest = this.vt.DDRRef.OrderBy<long, int>(p => this.GetVoltageDiscount(281000L, p)).First<long>();
                    maxIndex = (this.vt.DDRRef.IndexOf(nearest) > -1) ? this.vt.DDRRef.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 14:
                case 15:
                {
                    long nearest = this.vt.DDRRef2.OrderBy<long, int>(p => this.GetVoltageDiscount(81000L, p)).First<long>();
                    maxIndex = (this.vt.DDRRef2.IndexOf(nearest) > -1) ? this.vt.DDRRef2.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 16:
                {
                    long nearest = this.vt.DDRRef4.OrderBy<long, int>(p => this.GetVoltageDiscount(131000L, p)).First<long>();
                    maxIndex = (this.vt.DDRRef4.IndexOf(nearest) > -1) ? this.vt.DDRRef4.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 17:
                {
                    long nearest = this.vt.DDRRef5.OrderBy<long, int>(p => this.GetVoltageDiscount(136000L, p)).First<long>();
                    maxIndex = (this.vt.DDRRef5.IndexOf(nearest) > -1) ? this.vt.DDRRef5.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 18:
                {
                    long nearest = this.vt.DDRRef6.OrderBy<long, int>(p => this.GetVoltageDiscount(131000L, p)).First<long>();
                    maxIndex = (this.vt.DDRRef6.IndexOf(nearest) > -1) ? this.vt.DDRRef6.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 19:
                {
                    long nearest = this.vt.DDRRef7.OrderBy<long, int>(p => this.GetVoltageDiscount(121000L, p)).First<long>();
                    maxIndex = (this.vt.DDRRef7.IndexOf(nearest) > -1) ? this.vt.DDRRef7.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 20:
                {
                    long nearest = this.vt.DDRRef8.OrderBy<long, int>(p => this.GetVoltageDiscount(131000L, p)).First<long>();
                    maxIndex = (this.vt.DDRRef8.IndexOf(nearest) > -1) ? this.vt.DDRRef8.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                }
                case 0x17:
                case 0x18:
                {
                    long nearest = this.vt.VolOffset1.OrderBy<long, int>(p => this.GetVoltageDiscount(5000L, p)).First<long>();
                    // Settings 0x17 and 0x18 take their maximum from VolOffset1, while
                    // IsWarningLevel tests them against VolOffset2; when built, both tables hold
                    // the same values, position*100.
                    maxIndex = (this.vt.VolOffset1.IndexOf(nearest) > -1) ? this.vt.VolOffset1.IndexOf(nearest) : (this.vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;
                }
                case 0x19:
                {
                    long nearest = this.vt.VolOffset3.OrderBy<long, int>(p => this.GetVoltageDiscount(10000L, p)).First<long>();
                    maxIndex = (this.vt.VolOffset3.IndexOf(nearest) > -1) ? this.vt.VolOffset3.IndexOf(nearest) : (this.vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;
                }
                case 0x1a:
                case 0x1b:
                case 0x1c:
                {
                    long nearest = this.vt.VolOffset4.OrderBy<long, int>(p => this.GetVoltageDiscount(20000L, p)).First<long>();
                    maxIndex = (this.vt.VolOffset4.IndexOf(nearest) > -1) ? this.vt.VolOffset4.IndexOf(nearest) : (this.vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Fills Vol1 with a -1 entry followed by 60000 through 155000 in steps of 500, 192 entries
        /// in all. The loop stops on exact equality with 155000, which step 190 reaches. Vol1 has
        /// no code list: index 6 passes these values straight to the getVolReg and setVolReg calls.
        /// </summary>
        private void buildVolTable1()
        {
            long vol = 0L;
            int step = 0;
            this.vt.Vol1.Add(-1L);
            do
            {
                vol = 60000L + (500L * step);
                this.vt.Vol1.Add(vol);
                step++;
            }
            while (vol != 155000L);
        }

        /// <summary>
        /// Builds two runs of parallel codes and values. Codes 50 down to 1 map to 60000 up to
        /// 109000, since the formula reduces to 60000 + (50 - i) * 1000. Codes 0x80 through 218
        /// then map to 110000 up to 200000, adding (i - 128) * 1000. Values rise with position
        /// while the low codes fall, so the position is the ordered handle. setVol writes the base
        /// code 0x80 to the register as 0.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 50; i >= 1; i--)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                this.vt.Vol2.Add(60000L + Math.Abs((long) (((i - 50L) * 49000L) / -49L)));
            }
            for (int i = 0x80; i <= 218; i++)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                this.vt.Vol2.Add(110000L + Math.Abs((long) (((i - 128L) * 90000L) / 90L)));
            }
        }

        /// <summary>
        /// Uses the same two-run layout with the base at code 0: codes 163 down to 129 give
        /// 60000..94000, and codes 0..105 give 95000..200000, 141 entries in all. Code 0x80 is not
        /// in this list, which is why getVol treats a read of 0x80 as 0.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(60000L + Math.Abs((long) (((i - 163L) * 34000L) / -34L)));
            }
            for (int i = 0; i <= 105; i++)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(95000L + Math.Abs((long) ((i * 105000L) / 105L)));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000..99000 and codes 0..100 give 100000..200000, 1000 per
        /// code. buildRefVolTable4, 6 and 8 build the same layout for their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(60000L + Math.Abs((long) (((i - 168L) * 39000L) / -39L)));
            }
            for (int i = 0; i <= 100; i++)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(100000L + Math.Abs((long) ((i * 100000L) / 100L)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000..119000 and codes 0..80 give 120000..200000, so the
        /// default code 0 sits at position 60.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(60000L + Math.Abs((long) (((i - 188L) * 59000L) / -59L)));
            }
            for (int i = 0; i <= 80; i++)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(120000L + Math.Abs((long) ((i * 80000L) / 80L)));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000..119000 and codes 0x80..228 give 120000..220000.
        /// buildRefVolTable2 halves the current entry of this table to center its own range.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(60000L + Math.Abs((long) (((i - 60L) * 59000L) / -59L)));
            }
            for (int i = 0x80; i <= 228; i++)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(120000L + Math.Abs((long) (((i - 128L) * 100000L) / 100L)));
            }
        }

        /// <summary>
        /// Each offset table pairs code i with value i*100 for i = 0..990, so position and code
        /// coincide and the value is 100 times the position; for example, position 50 holds 5000.
        /// The next five builders repeat this for their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add(i * 100L);
            }
        }

        /// <summary>
        /// Builds the table for one setting index. The CPU ratio tables for 0, 3 and 4 are filled
        /// by the CPU object and skipped when already filled, while the FSB builder is called each
        /// time without that check. The voltage builders run only when SystemInfor returns a
        /// non-empty label for the same index, and all of them except buildRefVolTable2 append
        /// without clearing, so a second call for one index doubles its table.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if (this.vt.GPURatio.Count == 0)
                    {
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    }
                    break;

                case 3:
                    if (this.vt.RingRatio.Count == 0)
                    {
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    }
                    break;

                case 4:
                    if (this.vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    }
                    break;

                case 5:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;

                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;

                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;

                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;

                case 13:
                    if (this.SystemInfor(13, 0) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;

                case 14:
                    if (this.SystemInfor(14, 0) != "")
                    {
                        this.buildRefVolTable2();
                    }
                    break;

                case 15:
                    if (this.SystemInfor(15, 0) != "")
                    {
                        this.buildRefVolTable3();
                    }
                    break;

                case 16:
                    if (this.SystemInfor(0x10, 0) != "")
                    {
                        this.buildRefVolTable4();
                    }
                    break;

                case 17:
                    if (this.SystemInfor(0x11, 0) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;

                case 18:
                    if (this.SystemInfor(0x12, 0) != "")
                    {
                        this.buildRefVolTable6();
                    }
                    break;

                case 19:
                    if (this.SystemInfor(0x13, 0) != "")
                    {
                        this.buildRefVolTable7();
                    }
                    break;

                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        this.buildRefVolTable8();
                    }
                    break;

                case 0x17:
                    if (this.SystemInfor(0x17, 0) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;

                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;

                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;

                case 0x1a:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;

                case 0x1b:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;

                case 0x1c:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;

                // Appends fan threshold choices from 100 rpm to 5000 rpm in steps of 100.
                case 0x1d:
                    for (int i = 1; i <= 50; i++)
                    {
                        this.csFanThreshold.Add((i * 100) + " rpm");
                    }
                    break;

                // Both fan-control indices append the same four percentages to one shared list, so
                // building both adds eight entries.
                case 0x34:
                case 0x35:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000..249000 and codes 0..127 give 250000..377000, 1000 per
        /// code, so the default code 0 sits at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(124000L + Math.Abs((long) (((i - 254L) * 125000L) / -125L)));
            }
            for (int i = 0; i <= 127; i++)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(250000L + Math.Abs((long) ((i * 127000L) / 127L)));
            }
        }

        /// <summary>
        /// Builds a table centered on half the current DRAM entry. getVol(11) reads the Vol6
        /// position from the hardware, and half of that entry becomes the value at code 0x80; a
        /// negative position uses 60000 instead. Both lists are cleared first, so the table can be
        /// rebuilt after the DRAM voltage changes. The low run climbs in steps of 500 from 12000 to
        /// 500 below the base, and the high run climbs from the base to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int dramPos = 0;
            this.getVol(11, ref dramPos, true);
            long halfDram = (dramPos >= 0) ? (this.vt.Vol6[dramPos] / 2L) : 60000L;
            long lowEnd = 1L;
            long lowTop = halfDram - 500L;
            long highStart = 128L;
            long highBase = halfDram;
            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();
            // lowStart is the code that maps to 12000, counting 500 per code down from lowTop. For
            // a base of 60000, lowTop is 59500 and lowStart is 47500 / 500 + 1 = 96, so codes 96
            // down to 1 map to 12000..59500.
            int lowStart = ((int) ((lowTop - 12000L) / 500L)) + 1;
            for (int i = lowStart; i >= lowEnd; i--)
            {
                // Codes above 127 are capped at 127, which can repeat a code; IndexOf then returns
                // the first position holding it.
                this.vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                this.vt.DDRRef2.Add(12000L + Math.Abs((long) (((i - lowStart) * (lowTop - 12000L)) / (lowEnd - lowStart))));
            }
            // highEnd spreads 123500 minus the base over 500 per code above 128. With a base of
            // 60000 it is 127 + 128 = 255, which the next line caps to 254, so code 254 appears
            // twice and a read of 254 maps back to 123000.
            int highEnd = ((int) ((123500L - highBase) / 500L)) + ((int) highStart);
            for (int i = (int) highStart; i <= highEnd; i++)
            {
                this.vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                this.vt.DDRRef2.Add(highBase + Math.Abs((long) (((i - highStart) * (123500L - highBase)) / (highEnd - highStart))));
            }
        }

        /// <summary>
        /// This is the fixed form of buildRefVolTable2's layout for a base of 60000: codes 96 down
        /// to 1 give 12000..59500 and codes 0x80..255 give 60000..123500, at 500 per code and
        /// without the caps.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(12000L + Math.Abs((long) (((i - 96L) * 47500L) / -95L)));
            }
            for (int i = 0x80; i <= 255; i++)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(60000L + Math.Abs((long) (((i - 128L) * 63500L) / 127L)));
            }
        }

        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                this.vt.DDRRef4ToSMBVal.Add(i);
                this.vt.DDRRef4.Add(60000L + Math.Abs((long) (((i - 168L) * 39000L) / -39L)));
            }
            for (int i = 0; i <= 100; i++)
            {
                this.vt.DDRRef4ToSMBVal.Add(i);
                this.vt.DDRRef4.Add(100000L + Math.Abs((long) ((i * 100000L) / 100L)));
            }
        }

        /// <summary>
        /// Builds the same list as Vol1, a -1 entry followed by 60000..155000 in steps of 500,
        /// which index 17 passes straight to the register calls.
        /// </summary>
        private void buildRefVolTable5()
        {
            long vol = 0L;
            int step = 0;
            this.vt.DDRRef5.Add(-1L);
            do
            {
                vol = 60000L + (500L * step);
                this.vt.DDRRef5.Add(vol);
                step++;
            }
            while (vol != 155000L);
        }

        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(60000L + Math.Abs((long) (((i - 168L) * 39000L) / -39L)));
            }
            for (int i = 0; i <= 100; i++)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(100000L + Math.Abs((long) ((i * 100000L) / 100L)));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000..99000 and codes 0x80..228 give 100000..200000, so the
        /// base code 0x80 sits at position 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(60000L + Math.Abs((long) (((i - 40L) * 39000L) / -39L)));
            }
            for (int i = 0x80; i <= 228; i++)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(100000L + Math.Abs((long) (((i - 128L) * 100000L) / 100L)));
            }
        }

        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                this.vt.DDRRef8ToSMBVal.Add(i);
                this.vt.DDRRef8.Add(60000L + Math.Abs((long) (((i - 168L) * 39000L) / -39L)));
            }
            for (int i = 0; i <= 100; i++)
            {
                this.vt.DDRRef8ToSMBVal.Add(i);
                this.vt.DDRRef8.Add(100000L + Math.Abs((long) ((i * 100000L) / 100L)));
            }
        }

        /// <summary>
        /// Each SLV and PORT pair matches the literal arguments that getVol and setVol pass for
        /// that rail, for example 0x20 and 1 for VOL2, or 0x28 and 3 for REFVOL1. VOL1 and REFVOL5
        /// share 0x80 with ports 0 and 1, the arguments of the register calls for indices 6 and 17.
        /// Several members share a value, so mapping a number back to a name is ambiguous.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_PORT = 0,
            VOL1_SLV = 0x80,
            VOL2_PORT = 1,
            VOL2_SLV = 0x20,
            VOL3_SLV = 0x20,
            VOL3_PORT = 2,
            VOL4_SLV = 0x2a,
            VOL4_PORT = 2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_PORT = 1,
            REFVOL2_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL3_SLV = 0x28,
            REFVOL4_PORT = 1,
            REFVOL4_SLV = 0x2a,
            REFVOL5_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL6_PORT = 3,
            REFVOL6_SLV = 0x2a,
            REFVOL7_PORT = 2,
            REFVOL7_SLV = 0x26,
            REFVOL8_PORT = 3,
            REFVOL8_SLV = 0x20,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 90
        }

        /// <summary>
        /// The upper limits equal the literals in IsWarningLevel and getWarningLevel: 0x67 and 0x61
        /// are 103 and 97, and the offsets 0x1388, 0x2710 and 0x4e20 are 5000, 10000 and 20000.
        /// Every _Lower member is 0.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 0x67,
            FSB_Lower = 0x61,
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
            Vol6_Upper = 141000,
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
            VolOffset1_Upper = 0x1388,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 0x1388,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 0x2710,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 0x4e20,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 0x4e20,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 0x4e20,
            VolOffset6_Lower = 0
        }
    }
}
