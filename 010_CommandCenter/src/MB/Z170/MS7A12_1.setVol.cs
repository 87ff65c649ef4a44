/*
 * Writes one setting from a table position: pos selects an entry of the tables built for that
 * index. Depending on the index, the code writes the SMBus register code at that position, passes
 * the value to setVolReg, sets an offset or sets the ring multiplier. A write happens only when
 * SystemInfor returns a non-empty label for the index, unlisted indices do nothing, and a pos
 * outside the table throws when the entry is read.
 */
namespace CommandCenter.MB.Z170
{
    using CommandCenter;
    using CommandCenter.Class;
    using System.Runtime.CompilerServices;

    internal partial class MS7A12_1 : Mainboard
    {
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (this.SystemInfor(3, 0) != "")
                    {
                        // pos indexes RingRatio, the same list that getVol searches for index 3.
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    }
                    return;

                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        // After the core voltage is written, "on" is stored under VOL/CPU so that
                        // getVol reads the value back from the register rather than the BIOS
                        // setting.
                        this.isl95858.setVolReg(128, (int) this.vt.Vol1[pos], 0);
                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    return;

                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        // The base code 0x80 is written as 0, the reverse of getVol's read
                        // mapping. In tables whose codes skip 0x80 the conversion never applies.
                        Class_MSISMBService.ByteWrite(0x20, 1, (this.vt.Vol2ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol2ToSMBVal[pos]);
                    }
                    return;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 2, (this.vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol3ToSMBVal[pos]);
                    }
                    return;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 2, (this.vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol4ToSMBVal[pos]);
                    }
                    return;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 3, (this.vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol5ToSMBVal[pos]);
                    }
                    return;

                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        // The DRAM rail is stepped toward the target at most five table positions
                        // per write, with the current position read through getVol. If that
                        // position is -1 the loop starts at pos and makes a single write, and
                        // equal positions also give one write. For example, moving from 60 to 72
                        // writes 65, 70, 72, and moving from 72 to 60 writes 67, 62, 60.
                        int vol = 0;
                        this.getVol(11, ref vol, true);
                        if (vol < 0) vol = pos;
                        if (pos >= vol)
                        {
                            do
                            {
                                vol = (pos > (vol + 5)) ? (vol + 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[vol] == 0x80) ? 0 : this.vt.Vol6ToSMBVal[vol]);
                            }
                            while (pos != vol);
                        }
                        else
                        {
                            do
                            {
                                vol = (pos < (vol - 5)) ? (vol - 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[vol] == 0x80) ? 0 : this.vt.Vol6ToSMBVal[vol]);
                            }
                            while (pos != vol);
                        }
                    }
                    return;

                case 13:
                    // The GPIO call runs before the SystemInfor check, so it happens for indices
                    // 13 to 15 even when the rail is absent.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(13, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(40, 3, (this.vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRefToSMBVal[pos]);
                    }
                    return;

                case 14:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(14, 0) != "")
                    {
                        // Rails 14 and 15 write codes from the shared DDRRef2 list to slave 40
                        // (0x28), ports 1 and 2, matching getVol's reads.
                        Class_MSISMBService.ByteWrite(40, 1, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    return;

                case 15:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(15, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(40, 2, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    return;

                case 16:
                    if (this.SystemInfor(0x10, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 1, (this.vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef4ToSMBVal[pos]);
                    }
                    return;

                case 17:
                    if (this.SystemInfor(0x11, 0) != "")
                    {
                        // Index 17 writes the DDRRef5 value on register channel 1; a pos of 0
                        // selects the -1 entry that buildRefVolTable5 stores first.
                        this.isl95858.setVolReg(128, (int) this.vt.DDRRef5[pos], 1);
                    }
                    return;

                case 18:
                    if (this.SystemInfor(0x12, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 3, (this.vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef6ToSMBVal[pos]);
                    }
                    return;

                case 19:
                    if (this.SystemInfor(0x13, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 2, (this.vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef7ToSMBVal[pos]);
                    }
                    return;

                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 3, (this.vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef8ToSMBVal[pos]);
                    }
                    return;

                case 0x17:
                    if (this.SystemInfor(0x17, 0) != "")
                    {
                        // These channel numbers must stay in step with the getVolOffset channels
                        // used for the same indices in getVol.
                        this.setVolOffset(0, (int) this.vt.VolOffset1[pos]);
                    }
                    return;

                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        this.setVolOffset(2, (int) this.vt.VolOffset2[pos]);
                    }
                    return;

                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        this.setVolOffset(1, (int) this.vt.VolOffset3[pos]);
                    }
                    return;

                case 0x1a:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        this.setVolOffset(3, (int) this.vt.VolOffset4[pos]);
                    }
                    return;

                case 0x1b:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.setVolOffset(4, (int) this.vt.VolOffset5[pos]);
                    }
                    return;

                case 0x1c:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.setVolOffset(5, (int) this.vt.VolOffset6[pos]);
                    }
                    return;
            }
        }
    }
}
