/*
 * Reads the current value of one adjustable setting and returns it divided by 100000, so a stored
 * 120000 comes back as 1.2. With bHWAction true and a non-empty SystemInfor label, a case queries
 * the hardware, caches the value in its m_ field and sets pos1 to its table position. Otherwise
 * only the cached field is returned. Because pos1 is reset to 0 first, it stays 0 unless a
 * hardware read runs, and it is -1 when the value read is not in the table.
 */
namespace CommandCenter.MB.Z170
{
    using CommandCenter;
    using CommandCenter.Class;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal partial class MS7A12_1 : Mainboard
    {
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float num = 0f;
            byte smbCode = 0;
            List<string> init = new List<string>();
            string s = "";
            bool flag = false;
            switch (Vol)
            {
                case 3:
                    // bHWAction is tested first, so cached reads never call SystemInfor.
                    if (bHWAction && (SystemInfor(3, 0) != ""))
                    {
                        float ringsetMutilper = this.getRingsetMutilper(true);
                        // A ring setting of 0 or 83 is searched as -1. Here num carries the
                        // position rather than a value, and the closing division by 100000 applies
                        // to it as well.
                        float ringRatio = ((ringsetMutilper == 0f) || (ringsetMutilper == 83f)) ? -1f : ringsetMutilper;
                        pos1 = base.vt.RingRatio.IndexOf(ringRatio);
                    }
                    num = (float) pos1;
                    break;

                case 6:
                    if (bHWAction && (SystemInfor(6, 0) != ""))
                    {
                        // After setVol writes the core voltage it stores "on" under VOL/CPU, and
                        // from then on the value is read back from the register instead of the
                        // BIOS setting.
                        if (!base.read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // The flag set by GetBIOSC chooses between parsing the returned text
                            // and falling back to the register read.
                            s = Class_MSIBIOSDataService.GetBIOSC(ref init, "CPU Core Voltage ", "Overclocking", ref flag, "false", "", 1);
                            if (flag)
                            {
                                try
                                {
                                    int biosValue = (int) Class_LogMessage.StringToInt(s);
                                    // A positive BIOS number is scaled by 100 into table units, so
                                    // 1200 becomes 120000. Zero or less falls back to
                                    // getVCoreOffset, and a parse exception falls back to the
                                    // register read.
                                    this.m_Vol1 = (biosValue > 0) ? (biosValue * 100) : this.getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    this.m_Vol1 = this.isl95858.getVolReg(128, 0);
                                }
                            }
                            else
                            {
                                this.m_Vol1 = this.isl95858.getVolReg(128, 0);
                            }
                        }
                        else
                        {
                            this.m_Vol1 = this.isl95858.getVolReg(128, 0);
                        }
                        // pos1 is -1 when the value read is not one of Vol1's 500-step entries.
                        pos1 = base.vt.Vol1.IndexOf((long) this.m_Vol1);
                    }
                    num = (float) this.m_Vol1;
                    break;

                case 7:
                    if (bHWAction && (SystemInfor(7, 0) != ""))
                    {
                        // SMBus rail reads follow one pattern: read the byte, normalise the base
                        // code, find its position in the code list and take the value at that
                        // position in the parallel list. An unknown code leaves pos1 at -1 and the
                        // cached value unchanged.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        // setVol writes the base code 0x80 as 0, so a read of 0 is turned back
                        // into 0x80, which is position 50 (110000).
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = base.vt.Vol2ToSMBVal.IndexOf(smbCode);
                        // When the range check fails, m_Vol2 keeps its previous value while pos1
                        // still holds the searched position.
                        if ((pos1 >= 0) && (pos1 < base.vt.Vol2.Count<long>()))
                        {
                            this.m_Vol2 = base.vt.Vol2[pos1];
                        }
                    }
                    num = (float) this.m_Vol2;
                    break;

                case 8:
                    if (bHWAction && (SystemInfor(8, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        // In this table the base code is 0 and 0x80 does not occur, so a read of
                        // 0x80 is treated as 0, which is position 35 (95000).
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = base.vt.Vol3ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.Vol3.Count<long>()))
                        {
                            this.m_Vol3 = base.vt.Vol3[pos1];
                        }
                    }
                    num = (float) this.m_Vol3;
                    break;

                case 9:
                    if (bHWAction && (SystemInfor(9, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 2));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = base.vt.Vol4ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.Vol4.Count<long>()))
                        {
                            this.m_Vol4 = base.vt.Vol4[pos1];
                        }
                    }
                    num = (float) this.m_Vol4;
                    break;

                case 10:
                    if (bHWAction && (SystemInfor(10, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = base.vt.Vol5ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.Vol5.Count<long>()))
                        {
                            this.m_Vol5 = base.vt.Vol5[pos1];
                        }
                    }
                    num = (float) this.m_Vol5;
                    break;

                case 11:
                    if (bHWAction && (SystemInfor(11, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        // Vol6 uses the 0x80-base layout like Vol2, so a read of 0 becomes 0x80,
                        // position 60 (120000). setVol and buildRefVolTable2 both call this case
                        // with bHWAction true.
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = base.vt.Vol6ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.Vol6.Count<long>()))
                        {
                            this.m_Vol6 = base.vt.Vol6[pos1];
                        }
                    }
                    num = (float) this.m_Vol6;
                    break;

                case 13:
                    if (bHWAction && (SystemInfor(13, 0) != ""))
                    {
                        // DDRRef uses the 0-base layout, so a read of 0x80 becomes 0, position 126
                        // (250000).
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = base.vt.DDRRefToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.DDRRef.Count<long>()))
                        {
                            this.m_RefVol1 = base.vt.DDRRef[pos1];
                        }
                    }
                    num = (float) this.m_RefVol1;
                    break;

                case 14:
                    if (bHWAction && (SystemInfor(14, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        // buildRefVolTable2 rebuilds DDRRef2 around the DRAM value, so the same
                        // code can map to a different value after the DRAM voltage changes.
                        pos1 = base.vt.DDRRef2ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.DDRRef2.Count<long>()))
                        {
                            this.m_RefVol2 = base.vt.DDRRef2[pos1];
                        }
                    }
                    num = (float) this.m_RefVol2;
                    break;

                case 15:
                    if (bHWAction && (SystemInfor(15, 0) != ""))
                    {
                        // Rails 14 and 15 both look up the DDRRef2 lists; they differ only in
                        // register port, 1 and 2.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = base.vt.DDRRef2ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.DDRRef2.Count<long>()))
                        {
                            this.m_RefVol3 = base.vt.DDRRef2[pos1];
                        }
                    }
                    num = (float) this.m_RefVol3;
                    break;

                case 16:
                    if (bHWAction && (SystemInfor(0x10, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 1));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = base.vt.DDRRef4ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.DDRRef4.Count<long>()))
                        {
                            this.m_RefVol4 = base.vt.DDRRef4[pos1];
                        }
                    }
                    num = (float) this.m_RefVol4;
                    break;

                case 17:
                    if (bHWAction && (SystemInfor(0x11, 0) != ""))
                    {
                        // Index 17 reads the register on channel 1, as index 6 does on channel 0,
                        // and matches the value against DDRRef5's 500-step entries.
                        this.m_RefVol5 = this.isl95858.getVolReg(128, 1);
                        pos1 = base.vt.DDRRef5.IndexOf(this.m_RefVol5);
                    }
                    num = (float) this.m_RefVol5;
                    break;

                case 18:
                    if (bHWAction && (SystemInfor(0x12, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = base.vt.DDRRef6ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.DDRRef6.Count<long>()))
                        {
                            this.m_RefVol6 = base.vt.DDRRef6[pos1];
                        }
                    }
                    num = (float) this.m_RefVol6;
                    break;

                case 19:
                    if (bHWAction && (SystemInfor(0x13, 0) != ""))
                    {
                        // DDRRef7 has its base code 0x80 at position 40 (100000), so a read of 0
                        // is normalised to 0x80.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = base.vt.DDRRef7ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.DDRRef7.Count<long>()))
                        {
                            this.m_RefVol7 = base.vt.DDRRef7[pos1];
                        }
                    }
                    num = (float) this.m_RefVol7;
                    break;

                case 20:
                    if (bHWAction && (SystemInfor(20, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = base.vt.DDRRef8ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < base.vt.DDRRef8.Count<long>()))
                        {
                            this.m_RefVol8 = base.vt.DDRRef8[pos1];
                        }
                    }
                    num = (float) this.m_RefVol8;
                    break;

                case 0x17:
                    if (bHWAction && (SystemInfor(0x17, 0) != ""))
                    {
                        // The offset indices map to getVolOffset channels out of numeric order:
                        // 0x17 to 0, 0x18 to 2, 0x19 to 1, 0x1a to 3, 0x1b to 4 and 0x1c to 5.
                        // setVol uses the same mapping for setVolOffset.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = base.vt.VolOffset1.IndexOf((long) this.m_VolOffset1);
                    }
                    num = (float) this.m_VolOffset1;
                    break;

                case 0x18:
                    if (bHWAction && (SystemInfor(0x18, 0) != ""))
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = base.vt.VolOffset2.IndexOf((long) this.m_VolOffset2);
                    }
                    num = (float) this.m_VolOffset2;
                    break;

                case 0x19:
                    if (bHWAction && (SystemInfor(0x19, 0) != ""))
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = base.vt.VolOffset3.IndexOf((long) this.m_VolOffset3);
                    }
                    num = (float) this.m_VolOffset3;
                    break;

                case 0x1a:
                    if (bHWAction && (SystemInfor(0x1a, 0) != ""))
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = base.vt.VolOffset4.IndexOf((long) this.m_VolOffset4);
                    }
                    num = (float) this.m_VolOffset4;
                    break;

                case 0x1b:
                    if (bHWAction && (SystemInfor(0x1b, 0) != ""))
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = base.vt.VolOffset5.IndexOf((long) this.m_VolOffset5);
                    }
                    num = (float) this.m_VolOffset5;
                    break;

                case 0x1c:
                    if (bHWAction && (SystemInfor(0x1c, 0) != ""))
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = base.vt.VolOffset6.IndexOf((long) this.m_VolOffset6);
                    }
                    num = (float) this.m_VolOffset6;
                    break;

                case 0x26:
                    if (bHWAction && (SystemInfor(0x26, 0) != ""))
                    {
                        // Monitor readings are multiplied by 100 here and divided by 100000 on
                        // return, so the result is the reading divided by 1000; for example, 1200
                        // gives 1.2.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    num = this.m_HWVol1 * 100f;
                    break;

                case 0x27:
                    if (bHWAction && (SystemInfor(0x27, 0) != ""))
                    {
                        // Retries while the reading is zero or negative, for at most seven reads,
                        // because the break fires after the read made with retry at 6. A last
                        // non-positive reading is kept and returned.
                        int retry = 0;
                        do
                        {
                            // This channel's reading is doubled before caching, as channel 0x80 is
                            // in case 0x2a.
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        }
                        while (this.m_HWVol2 <= 0f);
                    }
                    num = this.m_HWVol2 * 100f;
                    break;

                case 40:
                    if (bHWAction && (SystemInfor(40, 0) != ""))
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        }
                        while (this.m_HWVol3 <= 0f);
                    }
                    num = this.m_HWVol3 * 100f;
                    break;

                case 0x29:
                    if (bHWAction && (SystemInfor(0x29, 0) != ""))
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        }
                        while (this.m_HWVol4 <= 0f);
                    }
                    num = this.m_HWVol4 * 100f;
                    break;

                case 0x2a:
                    if (bHWAction && (SystemInfor(0x2a, 0) != ""))
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2f;
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        }
                        while (this.m_HWVol5 <= 0f);
                    }
                    num = this.m_HWVol5 * 100f;
                    break;

                case 0x2b:
                    if (bHWAction && (SystemInfor(0x2b, 0) != ""))
                    {
                        int retry = 0;
                        do
                        {
                            // Cases 40, 0x2b and 0x2c read the same channel, 0x86, into separate
                            // cached fields.
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        }
                        while (this.m_HWVol6 <= 0f);
                    }
                    num = this.m_HWVol6 * 100f;
                    break;

                case 0x2c:
                    if (bHWAction && (SystemInfor(0x2c, 0) != ""))
                    {
                        int retry = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        }
                        while (this.m_HWVol7 <= 0f);
                    }
                    num = this.m_HWVol7 * 100f;
                    break;
            }
            // Every case ends here; for an unlisted index num stays 0 and the result is 0.
            return (num / 100000f);
        }
    }
}
