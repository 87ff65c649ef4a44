/*
 * Converts between hardware register codes and voltage, ratio and fan settings for the board this
 * Mainboard subclass models. It reads and writes those settings through SMBus byte access, Super
 * I/O sensor and GPIO calls, and the up9506 and pv3203 helper objects. The constructor probes two
 * straps into bGP80 and bSeparate, then fills the lookup tables in parallel through buildTable.
 * getVol, getVolDefault, IsWarningLevel, getWarningLevel and setVol all work in table positions,
 * so they rely on the tables built there. Voltages are held as longs in units of 10 µV (120000 is
 * 1.2 V) and returned in volts by dividing by 100000. SystemInfor returns an empty string for each
 * item the board does not offer, and most reads, writes and table builds check that string first
 * and do nothing when it is empty.
 */
using CommandCenter.MB;
using CommandCenter.UPI;
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Implements the Mainboard overrides for this board. The private fields below hold two strap
    /// results that the constructor reads once, plus the guard for the one table build that can be
    /// reached from two threads.
    /// </summary>
    class MS7A57_1 : Mainboard
    {
        /// <summary>
        /// Set true in the constructor when GetIntelGPIO for pin G_21 returns false. When it is
        /// true, SystemInfor and OC_HW_Item expose the VccSFR and VTTSTVGTVREF items. Otherwise
        /// both items report an empty label and every gated path skips them.
        /// </summary>
        private bool bSeparate = false;
        /// <summary>
        /// True when Super I/O GPIO(8,0) reads 1. It picks between two code ranges in
        /// buildVolTable3, buildVolTable4, buildRefVolTable4 and buildRefVolTable6, so it must be
        /// set before they run; the constructor does this ahead of its Parallel.For.
        /// </summary>
        private bool bGP80 = false;
        #region private member
        /// <summary>
        /// Becomes true the first time buildVolTable6 runs, and is read and written only while
        /// thisLock is held. This makes the 161 DRAM entries get appended exactly once, even though
        /// both the constructor loop and buildRefVolTable2 call the builder.
        /// </summary>
        private bool bBuildVol6 = false;
        /// <summary>
        /// Monitor object used only by buildVolTable6, to serialise the check of bBuildVol6 with
        /// the fill of Vol6.
        /// </summary>
        private object thisLock = new Object();
        #endregion

        #region public member
        /// <summary>
        /// The probes come first because the table builders read bGP80 and SystemInfor reads
        /// bSeparate; the parallel table build starts only after both are settled.
        /// </summary>
        public MS7A57_1(): base()
        {
            // Read-modify-write, so the other seven bits of register 0x2a keep whatever value the
            // hardware already held.
            int data=Class_PELRAVELSuperIOService.hw_ReadSuperIO(0x2a);
            //2A bit7 need set to 1
            data |= 0x80;
            Class_PELRAVELSuperIOService.hw_WriteSuperIO(0x2a, data);

            // Any result from hw_getGPIO other than exactly 1 leaves bGP80 false and selects the
            // second set of constants in the table builders.
            bGP80 = (Class_PELRAVELSuperIOService.hw_getGPIO(8, 0) == 0x1);

            //Separate get 200bclk form IC or GPP_G21
            bSeparate = (false==Class_PELRAVELCommService.GetIntelGPIO(CommandCenter.Class.Class_PELRAVELCommService.GPP_G.G_21));

            // Built on the same SMBus service object that the ByteRead and ByteWrite calls use.
            // getVol and setVol go through it for the VccCore and VTTUAGVREF items.
            up9506 = new uP9506(Class_MSISMBService);

            //maybe need debug infomation because don know why build table "Error"
            System.Action<int> buildtable = i =>
            {
                // Casting i to SYSTEMINFOR before formatting logs the member name, or the bare
                // number when no member has that value, so the log shows which build each
                // iteration ran.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}",(Mainboard.SYSTEMINFOR)i),false);
                buildTable((int)i);
            };

            // Parallel.For includes the lower bound and excludes the upper, so buildTable never
            // receives DDRVoltageOffset from here; which items fall in between depends on
            // SYSTEMINFOR's numeric order. Iterations run concurrently on pool threads in no set
            // order. The call returns only after all of them finish, and an exception in any
            // builder leaves the constructor wrapped in an AggregateException.
            Parallel.For((int)SYSTEMINFOR.GPUMutipler, (int)SYSTEMINFOR.DDRVoltageOffset, buildtable);
        }
        /// <summary>
        /// Without bHWAction this returns the cached m_CPUSensorVolt unchanged; with it, the value
        /// is refreshed from Super I/O input 0x80 before being returned.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction=false)
        {
            if (bHWAction)
            {
                {
                    int count = 0;
                    do
                    {
                        // Scales the raw reading as raw / 8 * 96 / 10000 in floating point; for
                        // example, raw 1000 gives 125 * 96 / 10000 = 1.2.
                        m_CPUSensorVolt = (((float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 8f) * 96f) / 10000f;
                        // A reading of zero or less is retried. On the seventh pass (count 6),
                        // whatever was just read is replaced by 1.0 and the loop stops, so after a
                        // hardware read the method never returns a non-positive value.
                        if (count > 5)
                        {
                            m_CPUSensorVolt = 1f;
                            break;
                        }
                        count++;
                    } while (m_CPUSensorVolt <= 0f);
                }
            }
            return m_CPUSensorVolt; 
        }
        /// <summary>
        /// Returns the selected item in volts: the cached m_ field divided by 100000. That field is
        /// refreshed from hardware only when bHWAction is true and SystemInfor gives the item a
        /// label; otherwise the cached value comes back untouched. An unknown Vol returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction=false)
        {
            float v = 0f;
            byte v2 = 0x0;
            List<string> s = new List<string>();
            string readValueIni = "";
            bool bValue = false;
            int count = 0;
            // pos1 starts at 0, and callers get that back whenever the hardware branch is skipped.
            // After a read, pos1 is the matching table position, or -1 from IndexOf when the code
            // is not in the table. The sensor cases further down never set it.
            pos1 = 0;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.RingMutipler:  //Ring Ratio 
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            // The INI key Ring in section VOL takes priority; BIOS data is
                            // consulted only when that key is missing or blank.
                            readValueIni = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(readValueIni))
                            {
                                // GetBIOS fills s and reports success through bValue. A false flag
                                // or a parse exception sets v to -1, which finds a position only
                                // if RingRatio itself contains -1. Non-numeric INI text reaching
                                // the Convert.ToInt16 branch throws FormatException out of getVol.
                                readValueIni = Class_MSIBIOSDataService.GetBIOS(ref s, "Ring Ratio", ref bValue);
                                if (bValue)
                                    try
                                    {
                                        v = Class_LogMessage.StringToInt(readValueIni);
                                    }
                                    catch (Exception) { v = -1f; }
                                else
                                    v = -1f;
                            }
                            else
                                v = Convert.ToInt16(readValueIni);
                            pos1 = vt.RingRatio.IndexOf(v);
                        }
                    }
                    // This case returns the table position, not the ratio, divided by 100000;
                    // position 40, for example, comes back as 0.0004.
                    return (float)pos1 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccCore:  //CPU Core voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            m_Vol1 = up9506.getVCoreVoltage(0x8a);
                            // The reading is replaced by the Vol1 entry with the smallest
                            // GetVoltageDiscount key; OrderBy is stable, so a tie keeps the lower
                            // position. First throws InvalidOperationException on an empty table,
                            // which is why this case shares buildTable's SystemInfor gate. IndexOf
                            // of an element taken from the same list always finds it, so the range
                            // check that follows always passes.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    return (float)m_Vol1 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccSTG:   //SA voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            // A raw 0 is looked up as 128 because the Vol2 code list stores that
                            // register setting as 128 at position 45 (105000); setVol writes 128
                            // back as 0. So raw 0 returns 1.05. A raw code outside 1..45 and
                            // 128..223 gives -1, and m_Vol2 keeps its previous value.
                            if (v2 == 0x0) v2 = 0x80;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    return (float)m_Vol2 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccIO:   //IO voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // The opposite mapping: raw 0x80 is looked up as 0, the first code of
                            // the second range, and 128 itself is not in the list. Without GP80,
                            // raw 0 is position 35 (95000, 0.95 V); with GP80 it is position 60
                            // (120000).
                            if (v2 == 0x80) v2 = 0x0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    return (float)m_Vol3 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccSFR:   //PLL voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // Same mapping as VccIO. Without GP80, raw 0 lands at position 40
                            // (100000) and raw 150 at position 18 (168 - 150), which gives 60000 +
                            // 18 * 1000 = 78000.
                            if (v2 == 0x80) v2 = 0x0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    return (float)m_Vol4 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccPLL_OC:   //PLL OC voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            // Raw 0 lands at position 60 (120000) and raw 129 at position 59
                            // (119000), whatever bGP80 is.
                            if (v2 == 0x80) v2 = 0x0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    return (float)m_Vol5 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.CPUVccDDRAMRef:   //DRAM voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            // The pv3203 register value is multiplied by 100 (1350 becomes 135000)
                            // and then replaced by the Vol6 entry with the smallest
                            // GetVoltageDiscount key. pos1 is that entry's position; 135000 sits
                            // at position 75 because Vol6 steps 1000 from 60000.
                            m_Vol6 = (pv3203.getVolReg(0x42) * 100L);
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }
                    return (float)m_Vol6 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTDDRVREF:   //DRAM VPP voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (v2 == 0x80) v2 = 0x0;
                            // Raw 0x80 is looked up as 0, and code 0 is DDRRef position 126, which
                            // is 250000 (2.5 V). Codes 254 down to 129 cover 124000 to 249000.
                            pos1 = vt.DDRRefToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    return (float)m_RefVol1 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTDDRAVREF:   //DRAM CH__A VREF (V)
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            // Raw 0 is looked up as 128, the code that opens the upper range of
                            // DDRRef2 at half the DRAM voltage; with DRAM at 1.2 V that is
                            // position 96 (60000). setVol rebuilds DDRRef2 whenever it changes the
                            // DRAM voltage, so the same raw code can map to a different voltage
                            // afterwards.
                            if (v2 == 0x00) v2 = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    return (float)m_RefVol2 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTDDRBVREF:   //DRAM CH__B VREF (V)
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (v2 == 0x00) v2 = 0x80;
                            // Channel B reads its own register but converts through the DDRRef2
                            // lists it shares with channel A; the DDRRef3 lists from
                            // buildRefVolTable3 are not consulted on this path.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    return (float)m_RefVol3 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTSTG:   //ST voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (v2 == 0x80) v2 = 0x0;
                            // DDRRef4 has the same shape as the Vol4 table. Raw 0x80 is looked up
                            // as 0, which sits at position 40 without GP80 and at position 60 with
                            // it.
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    return (float)m_RefVol4 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTUAGVREF:   //GT voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            m_RefVol5 = up9506.getGPUVoltage(0x8a);
                            // The up9506 reading is replaced by the DDRRef5 entry with the
                            // smallest GetVoltageDiscount key. DDRRef5 starts with -1 and then
                            // runs from 60000 to 152000 in steps of 500, just like Vol1.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5,p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    return (float)m_RefVol5 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTSTVGTVREF:   //ST V6 voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (v2 == 0x80) v2 = 0x0;
                            // DDRRef6 has the same layout as DDRRef4 and uses the same 0x80 to 0
                            // read mapping.
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    return (float)m_RefVol6 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.PchVolRef:   //PCH voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (v2 == 0x00) v2 = 0x80;
                            // Raw 0 is looked up as 128, which is DDRRef7 position 40 (100000, 1.0
                            // V).
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    return (float)m_RefVol7 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.PchClkRef:   //PCH CLK voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (v2 == 0x80) v2 = 0x0;
                            // Raw 0x80 is looked up as 0, which is DDRRef8 position 40 (100000).
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    return (float)m_RefVol8 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTDMI:   //DMI voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                            if (v2 == 0x80) v2 = 0x0;
                            // Raw 0x80 is looked up as 0, which is DDRRef9 position 35 (95000).
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    return (float)m_RefVol9 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VTTVCCSATT:   //CPU VAX VTT voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            v2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                            if (v2 == 0x80) v2 = 0x0;
                            // SystemInfor returns an empty label for VTTVCCSATT, so this branch
                            // never reads hardware and buildTable never fills DDRRef10. If it did,
                            // code 0 would be position 10 (330000).
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(v2);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    return (float)m_RefVol10 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccCoreVoltageOffset:   //CPU Core voltage offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            // The getVolOffset selectors are 0, 2, 1, 3, 4 and 5 for Core, SA, IO,
                            // SFR, PLL_OC and DDR, and setVol passes the same selectors, so the
                            // two must change together. All six offset labels are empty, so these
                            // branches are skipped.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    return (float)m_VolOffset1 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccSTGVoltageOffset:    //SA voltage offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    return (float)m_VolOffset2 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccIOVoltageOffset:    //IO voltage offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    return (float)m_VolOffset3 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccSFRVoltageOffset:    //VAX voltage offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    return (float)m_VolOffset4 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccPLL_OCVoltageOffset:    //PLL_OC voltage offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    return (float)m_VolOffset5 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.DDRVoltageOffset:    //DDR voltage offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    return (float)m_VolOffset6 / 100000f;

                case (int)Mainboard.SYSTEMINFOR.CPUCoreGT_V:   //GT voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            // The sensor value is converted as m_HWVol1 * 100 / 100000, which is
                            // raw / 1000; for example, raw 1250 returns 1.25. There is no retry in
                            // this case.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    return (float)(m_HWVol1 * 100f) / 100000f;

                case (int)Mainboard.SYSTEMINFOR.DDR:   //DRAM voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            count = 0;
                            do
                            {
                                // The reading is doubled before scaling, so raw 600 returns 1.2.
                                // The loop reads at most seven times and stops early on a positive
                                // value. After the seventh read the last value is kept even if it
                                // is zero or negative, unlike getCPUSensorVolt.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D)*2f;
                                if (count > 5) break;
                                count++;
                            } while (m_HWVol2 <= 0f);
                        }
                    }
                    return (float)(m_HWVol2 * 100f) / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccIOA_V:   //CPU IO voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            count = 0;
                            do
                            {
                                // Input 0x86 is also read by the CPUVccstgIOP and BUSPLL_VCC_SFR
                                // cases. Their labels are empty, so those two branches never reach
                                // hardware and keep returning their cached fields.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5) break;
                                count++;
                            } while (m_HWVol3 <= 0f);
                        }
                    }
                    return (float)(m_HWVol3 * 100f) / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccSA_V:   //CPU SA voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            count = 0;
                            do
                            {
                                // Same retry pattern as the DRAM sensor, on input 0x8A, without
                                // doubling.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (count > 5) break;
                                count++;
                            } while (m_HWVol4 <= 0f);
                        }
                    }
                    return (float)(m_HWVol4 * 100f) / 100000f;

                case (int)Mainboard.SYSTEMINFOR.VccPCH_V:   //PCH voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            count = 0;
                            do
                            {
                                // Same retry pattern on input 0x8C.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (count > 5) break;
                                count++;
                            } while (m_HWVol5 <= 0f);
                        }
                    }
                    return (float)(m_HWVol5 * 100f) / 100000f;

                case (int)Mainboard.SYSTEMINFOR.CPUVccstgIOP:   //VCCSTG voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            count = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5) break;
                                count++;
                            } while (m_HWVol6 <= 0f);
                        }
                    }
                    return (float)(m_HWVol6 * 100f) / 100000f;

                case (int)Mainboard.SYSTEMINFOR.BUSPLL_VCC_SFR: //VCCSTGIOP
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol, 0) != "")
                        {
                            count = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5) break;
                                count++;
                            } while (m_HWVol7 <= 0f);
                        }
                    }
                    return (float)(m_HWVol7 * 100f) / 100000f;
                default:
                    return 0f;
            }
        }
        /// <summary>
        /// Returns the table position of each item's default setting as a double. It returns -1 for
        /// items with no case here, or when IndexOf does not find the default. Apart from the GPU
        /// ratio, no case checks SystemInfor or reads hardware.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.RingMutipler:
                    // The ring ratio default is always position 0.
                    pos = (double)0;
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPUMutipler:
                    int sMin = 0;
                    int sMax = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref sMin, ref sMax);
                    // The default CPU ratio is the position of the minimum non-turbo ratio in
                    // Multiplier, or -1 when that ratio is absent.
                    pos = (double)vt.Multiplier.IndexOf(sMin);
                    break;
                case (int)SYSTEMINFOR.GPUMutipler:
                    // The GPU default is read from a fixed physical memory address and looked up
                    // in GPURatio only when SystemInfor(1,0) is non-empty; otherwise pos stays -1.
                    if (SystemInfor(1,0)!="")
                    {
                        int value = 0;
                        value=Class_PELRAVELCommService.readMemory(0xFED15998u);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccCore:   //1.200V
                    long Vol1_default = 120000;
                    // buildVolTable1 always places -1 at position 0, so once the table is built
                    // this test is true and the default resolves to position 0 rather than to
                    // 120000 at position 121 (1 + 60000 / 500).
                    if (vt.Vol1[0] < 0)
                        Vol1_default = -1;
                    pos = vt.Vol1.IndexOf(Vol1_default);
                    break;

                case (int)Mainboard.SYSTEMINFOR.VccSTG:
                    // Code 128 stands for register 0 in the Vol2 list: position 45, 105000.
                    pos = (vt.Vol2ToSMBVal.IndexOf(0x80));
                    break;

                case (int)Mainboard.SYSTEMINFOR.VccIO:
                    // Code 0 is position 35 (95000) without GP80 and position 60 (120000) with it.
                    pos = (vt.Vol3ToSMBVal.IndexOf(0x00));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccSFR:
                    // Code 0 is position 40 (100000) without GP80 and position 60 (120000) with
                    // it.
                    pos = (vt.Vol4ToSMBVal.IndexOf(0x00));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccPLL_OC:
                    // Code 0 is position 60 (120000) in Vol5.
                    pos = (vt.Vol5ToSMBVal.IndexOf(0));
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUVccDDRAMRef:   //1.200V
                    long Vol6_default = 120000;
                    // Vol6 has no leading negative entry, so Vol6[0] is 60000 and the default is
                    // 120000 at position 60.
                    if (vt.Vol6[0] < 0)
                        Vol6_default = -1;
                    pos = vt.Vol6.IndexOf(Vol6_default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTDDRVREF:
                    // Code 0 is position 126 (250000) in DDRRef.
                    pos = (vt.DDRRefToSMBVal.IndexOf(0x00));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTDDRAVREF:   //0.600V
                    // DDRRef2 is searched by voltage, not by code, because its codes move with the
                    // DRAM voltage. Every multiple of 500 from 12000 to 123500 appears exactly
                    // once in it, so 60000 is always found.
                    pos = (vt.DDRRef2.IndexOf(60000));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTDDRBVREF:   //0.600V
                    pos = (vt.DDRRef2.IndexOf(60000));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTSTG:
                    pos = (vt.DDRRef4ToSMBVal.IndexOf(0x00));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTUAGVREF:   //1.000V
                    long DDRRef5_default = 100000;
                    // DDRRef5 starts with -1, so the default resolves to position 0 rather than to
                    // 100000 at position 81.
                    if (vt.DDRRef5[0] < 0)
                        DDRRef5_default = -1;
                    pos = vt.DDRRef5.IndexOf(DDRRef5_default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTSTVGTVREF:
                    pos = (vt.DDRRef6ToSMBVal.IndexOf(0x00));
                    break;

                case (int)Mainboard.SYSTEMINFOR.PchVolRef:
                    // Code 128 is position 40 (100000) in DDRRef7.
                    pos = (vt.DDRRef7ToSMBVal.IndexOf(0x80));
                    break;
                case (int)Mainboard.SYSTEMINFOR.PchClkRef:
                    // Code 0 is position 40 (100000) in DDRRef8.
                    pos = (vt.DDRRef8ToSMBVal.IndexOf(0x00));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTDMI:
                    // Code 0 is position 35 (95000) in DDRRef9.
                    pos = (vt.DDRRef9ToSMBVal.IndexOf(0x00));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTVCCSATT:
                    // Code 0 is position 10 (330000) when DDRRef10 has been built; otherwise
                    // IndexOf returns -1.
                    pos = (vt.DDRRef10ToSMBVal.IndexOf(0x00));
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccCoreVoltageOffset:   
                case (int)Mainboard.SYSTEMINFOR.VccSTGVoltageOffset:    
                case (int)Mainboard.SYSTEMINFOR.VccIOVoltageOffset:    
                case (int)Mainboard.SYSTEMINFOR.VccSFRVoltageOffset:     
                case (int)Mainboard.SYSTEMINFOR.VccPLL_OCVoltageOffset:  
                case (int)Mainboard.SYSTEMINFOR.DDRVoltageOffset:    
                    // All six offsets report VolOffset2's position of 0. That is position 0 when
                    // the table exists and -1 when buildTable skipped the offset tables.
                    pos = (vt.VolOffset2.IndexOf(0));
                    break;
            }
            return pos;
        }
        /// <summary>
        /// pos is a table position as used by getVol and setVol, and it must lie inside the item's
        /// table because there is no range check. The result is true when the entry at pos is at or
        /// above the item's Upper threshold; FSB is flagged outside 97 to 103 on either side. Items
        /// without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool position = false;
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSBMutipler:  //BclkIndex
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccCore:  //CPU Core
                    // Vol1_Upper is 136000, which is position 153 (1 + 76000 / 500), so positions
                    // 153 to 185 warn.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccSTG:  //SA
                    // 121000 is Vol2 position 61 (45 + 16), so positions 61 to 140 warn.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccIO:  //IO
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccSFR:  //PLL
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccPLL_OC:  //PLL OC Voltage
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUVccDDRAMRef:  //CPU Vcc DDR Voltage
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTDDRVREF:  //DRAM VPP
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTDDRAVREF:  //DDR A Vref
                    // Both DRAM VREF channels are checked in DDRRef2 against 81000. The position
                    // of 81000 depends on the DRAM voltage the table was last built for.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTDDRBVREF:  //DDR B Vref
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTSTG:  //VTTSTG Vref
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTUAGVREF:  //VTTUA/GVref
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VTTSTVGTVREF:  //VTTST6/GTVref
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PchVolRef:  //PchVolRef
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PchClkRef:  //VTTS0CG_GPIO 
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                       position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccCoreVoltageOffset:
                case (int)Mainboard.SYSTEMINFOR.VccSTGVoltageOffset:
                    // The Core and SA offsets both test VolOffset2. Every offset list holds
                    // position * 100, so these warn from position 50 (5000), the IO offset from
                    // position 100, and the last three from position 200.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccIOVoltageOffset:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        position = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VccSFRVoltageOffset:
                case (int)Mainboard.SYSTEMINFOR.VccPLL_OCVoltageOffset:
                case (int)Mainboard.SYSTEMINFOR.DDRVoltageOffset:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        position = true;
                    break;
            }
            return position;
        }
        /// <summary>
        /// Gives the allowed position range for an item. maxIndex is the position of the entry with
        /// the smallest GetVoltageDiscount key against the Upper threshold. minIndex is the Lower
        /// threshold itself used as a position, which is 0 in every case. Items without a case
        /// leave both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string s;
            int pos ,pos1, pos2,pos3,pos4,pos5,pos6,pos7,pos8,pos9;
            bool val;
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSBMutipler:  //BCLK
                    {
                        // FSB bounds are searched as exact float values. When 97 or 103 is missing
                        // from the FSB table, the range falls back to the first or last position.
                        minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? 
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                        break;
                    }

                case (int)Mainboard.SYSTEMINFOR.VccCore:  //(1.360V)
                    {
                        val = true;
                        s = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper,p)).First().ToString();
                        pos = (int)Convert.ToDouble(s);
                        if(vt.Vol1.IndexOf(pos)>-1)
                            maxIndex = vt.Vol1.IndexOf(pos);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                        break;
                    }

                case (int)Mainboard.SYSTEMINFOR.VccSTG:   //(1.210V)
                    {
                        val = true;
                        // If 121000 itself is chosen, maxIndex is 61. The not-found fallback of 0
                        // cannot occur, because the value came from the same list.
                        pos1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(pos1) > -1)
                            maxIndex = vt.Vol2.IndexOf(pos1);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.Vol2_Lower ;
                        break;
                    }

                case (int)Mainboard.SYSTEMINFOR.VccIO:   //(1.160V)
                    {
                        val = true;
                        pos2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(pos2) > -1)
                            maxIndex = vt.Vol3.IndexOf(pos2);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.Vol3_Lower;
                        break;
                    }

                case (int)Mainboard.SYSTEMINFOR.VccSFR:  //(1.310V)
                    {
                        val = true;
                        pos3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(pos3) > -1)
                            maxIndex = vt.Vol4.IndexOf(pos3);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.Vol4_Lower;
                        break;
                    }

                case (int)Mainboard.SYSTEMINFOR.VccPLL_OC:  //(1.310V)
                    {
                        val = true;
                        pos4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(pos4) > -1)
                            maxIndex = vt.Vol5.IndexOf(pos4);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.Vol5_Lower;
                        break;
                    }

                case (int)Mainboard.SYSTEMINFOR.CPUVccDDRAMRef:  //(1.410V)
                    {
                        val = true;
                        pos5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(pos5) > -1)
                            maxIndex = vt.Vol6.IndexOf(pos5);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.Vol6_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VTTDDRVREF:  //2.810V
                    {
                        val = true;
                        // With an exact match, 281000 is code 31 of DDRRef's upper range, so
                        // maxIndex is 126 + 31 = 157.
                        pos6 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(pos6) > -1)
                            maxIndex = vt.DDRRef.IndexOf(pos6);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VTTDDRAVREF:  //0.810V
                    {
                        val = true;
                        // With DRAM at 1.2 V, 81000 is code 170 in DDRRef2, position 96 + 42 =
                        // 138. A different DRAM voltage moves that position.
                        pos7 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(pos7) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(pos7);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VTTDDRBVREF:  //0.810V
                    {
                        val = true;
                        // Channel B measures DDRRef2 against RefVol3_Upper, which has the same
                        // 81000 value as channel A's threshold.
                        pos8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(pos8) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(pos8);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VTTSTG:  //1.310V
                    {
                        val = true;
                        pos9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        if (vt.DDRRef4.IndexOf(pos9) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(pos9);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VTTUAGVREF:  //1.360V
                    {
                        val = true;
                        pos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(pos);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol5_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VTTSTVGTVREF:  //1.310V
                    {
                        val = true;
                        pos = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(pos);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol6_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.PchVolRef:  //1.210V
                    {
                        val = true;
                        pos = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(pos);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.PchClkRef:  //1.310V
                    {
                        val = true;
                        pos = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        if (vt.DDRRef8.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(pos);
                        else
                            maxIndex = 0;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol8_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VccCoreVoltageOffset:
                case (int)Mainboard.SYSTEMINFOR.VccSTGVoltageOffset:
                    {
                        val = true;
                        // The offset cases fall back to the last position rather than to 0. The
                        // Core and SA offsets measure VolOffset1 against VolOffset2's threshold,
                        // 5000, which is position 50.
                        pos = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(pos) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(pos);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.VolOffset2_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VccIOVoltageOffset:
                    {
                        val = true;
                        // The IO offset limit of 10000 is position 100.
                        pos = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(pos) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(pos);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.VolOffset3_Lower;
                        break;
                    }
                case (int)Mainboard.SYSTEMINFOR.VccSFRVoltageOffset:
                case (int)Mainboard.SYSTEMINFOR.VccPLL_OCVoltageOffset:
                case (int)Mainboard.SYSTEMINFOR.DDRVoltageOffset:
                    {
                        val = true;
                        // The SFR, PLL_OC and DDR offsets share VolOffset4 and its 20000 limit,
                        // which is position 200.
                        pos = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(pos) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(pos);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        val = false;
                        minIndex = (int)VOLTAGE_THRESHOLD.VolOffset4_Lower;
                        break;
                    }
            }
        }
        #endregion


        #region volstage table
        /// <summary>
        /// Builds -1 at position 0, then 60000 to 152000 in steps of 500: 186 entries. The loop
        /// stops only when val equals 152000 exactly, so the start (Vol1_Lower + 60000) must differ
        /// from it by a multiple of 500, or the loop never ends.
        /// </summary>
        private void buildVolTable1()   //Core
        {
            long u = (long)VOLTAGE_THRESHOLD.Vol1_Lower+60000;
            long upper = 152000;
            long val = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                val = u + 500 * i;
                vt.Vol1.Add(val);
                i++;
            } while (val != upper);
        }
        /// <summary>
        /// Appends to the code list and the voltage list in step, so position n means the same
        /// setting in both. Codes 45 down to 1 map to 60000 to 104000, and codes 128 to 223 map to
        /// 105000 to 200000: 141 entries. The division is exact because each slope is 1000 per
        /// code.
        /// </summary>
        private void buildVolTable2()   //SA
        {
            int i = 45;
            while (i >= (long)VOLTAGE_THRESHOLD.Vol2_Lower+1)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((long)VOLTAGE_THRESHOLD.Vol2_Lower + 60000 + Math.Abs((i - 45) * (44000) / (-44)));
                i--;
            }
            i = 128;
            while (i <= 223)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((long)VOLTAGE_THRESHOLD.Vol2_Upper - 16000 + Math.Abs((i - 128) * (95000) / (95)));
                i++;
            }
        }
        private void buildVolTable3()   //IO
        {
            // With GP80, codes 188..129 map to 60000..119000 and codes 0..80 to 120000..200000.
            // Without it, codes 163..129 map to 60000..94000 and codes 0..105 to 95000..200000.
            // Both give 141 entries.
            long value1 = bGP80?188:163;
            long value2 = bGP80?129:129;
            long value3 = bGP80?(long)VOLTAGE_THRESHOLD.Vol3_Lower + 60000: (long)VOLTAGE_THRESHOLD.Vol3_Lower + 60000;
            long value4 = bGP80?119000: (long)VOLTAGE_THRESHOLD.Vol3_Upper - 22000;
            long value5 = bGP80?(long)VOLTAGE_THRESHOLD.Vol3_Lower:(long)VOLTAGE_THRESHOLD.Vol3_Lower;
            long value6 = bGP80?80:105;
            long value7 = bGP80?120000: (long)VOLTAGE_THRESHOLD.Vol3_Upper - 21000;
            long value8 = 200000;


            for (int i = (int)value1; i >= value2; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The code falls as the voltage rises. Without GP80 the term is (i - 163) * 34000
                // / -34, which is (163 - i) * 1000, so code 163 gives 60000 and code 129 gives
                // 94000.
                vt.Vol3.Add(value3 + Math.Abs((i - value1) * (value4 - value3) / (value2 - value1)));
            }

            for (int i = (int)value5; i <= value6; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Code value5 gives value7 and code value6 gives 200000. Without GP80 this is
                // 95000 + 1000 * i, reaching 200000 at code 105.
                vt.Vol3.Add(value7 + Math.Abs((i - value5) * (value8 - value7) / (value6 - value5)));
            }   
        }
        private void buildVolTable4()   //PLL
        {
            // Without GP80, codes 168..129 map to 60000..99000 and codes 0..100 to 100000..200000.
            // With GP80 the ranges match the GP80 IO table.
            long value1 = bGP80?188:168;
            long value2 = bGP80?129:129;
            long value3 = bGP80?(long)VOLTAGE_THRESHOLD.Vol4_Lower + 60000: (long)VOLTAGE_THRESHOLD.Vol4_Lower + 60000;
            long value4 = (bGP80?119000:(long)VOLTAGE_THRESHOLD.Vol4_Upper - 32000);
            long value5 = bGP80?(long)VOLTAGE_THRESHOLD.Vol4_Lower:(long)VOLTAGE_THRESHOLD.Vol4_Lower;
            long value6 = bGP80?80:100;
            long value7 = (bGP80?120000 :100000);
            long value8 = 200000;

            for (int i = (int)value1; i >= value2; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(value3 + Math.Abs((i - value1) * (value4 - value3) / (value2 - value1)));
            }

            for (int i = (int)value5; i <= value6; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(value7 + Math.Abs((i - value5) * (value8 - value7) / (value6 - value5)));
            }
        }
        private void buildVolTable5()   //PLL_OC
        {
            // Codes 188..129 map to 60000..119000 and codes 0..80 to 120000..200000, regardless of
            // bGP80. Vol5_Lower is added to both loop bounds as well as to the voltages.
            for (int i = 188; i >= (int)VOLTAGE_THRESHOLD.Vol5_Lower + 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(((int)VOLTAGE_THRESHOLD.Vol5_Lower + 60000) + Math.Abs((i - 188) * (59000) / (-59)));
            }

            for (int i = (int)VOLTAGE_THRESHOLD.Vol5_Lower; i <= 0 + 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (80000) / (80 - 0)));
            } 
        }
        private void buildVolTable6()   //DRAM
        {
            lock (thisLock)
            {
                // The flag is set before the fill, still inside the lock. A later caller, such as
                // buildRefVolTable2 racing with the constructor's own iteration, waits for the
                // lock and then returns with the table already complete.
                if (!bBuildVol6)
                    bBuildVol6 = true;
                else
                    return;
                // Builds 60000 to 220000 in steps of 1000: 161 entries. Position n is 60000 + 1000
                // * n, so 1.2 V is position 60 and 1.35 V is position 75. As in buildVolTable1,
                // the stop test needs exact equality.
                long u = (long)VOLTAGE_THRESHOLD.Vol6_Lower + 60000;
                long x = 220000;
                long val = 0;
                int i = 0;
                do
                {
                    val = u + 1000 * i;
                    vt.Vol6.Add(val);
                    i++;
                } while (val != x);
            }
        }

        private void buildVolOffsetTable1()   //Core
        {
            // Each offset builder writes 991 entries in which position and code are both i and the
            // value is i * 100, covering 0 to 99000 (0 to 0.99 V). The other five offset builders
            // follow the same pattern for their own lists.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()   //SA
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()   //IO
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()   //VAX
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()   //PLL_OC
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()   //DRAM
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the table for one item. The ratio tables are filled only while empty, so a
        /// repeated call adds nothing, but the FSB build runs on every call. The first six voltage
        /// cases check SystemInfor with the literal numbers 6 to 11; the others pass Vol.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPUMutipler:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RingMutipler:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPUMutipler:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSBMutipler:  //FSB BCLK
                    // No emptiness check and no SystemInfor gate here. What a second call does to
                    // the FSB table depends on CPU.BuildFSBTable.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VccCore:   //CPU_Vcore
                    if (SystemInfor(6, 0) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VccSTG:   //CPU_Vmc
                    if (SystemInfor(7, 0) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VccIO:   //CPU_Vio
                    if (SystemInfor(8, 0) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VccSFR:   //CPU_Vpll
                    if (SystemInfor(9, 0) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VccPLL_OC:   //CPU_Vpll_OC
                    if (SystemInfor(10, 0) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPUVccDDRAMRef:   //CPU_Vcc_DDR_or_DRAM
                    if (SystemInfor(11, 0) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.VTTDDRVREF:   //DRAM VPP
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.VTTDDRAVREF:   //VDDQA
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.VTTDDRBVREF:   //VDDQB
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.VTTSTG:   //VDDST
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.VTTUAGVREF:   //VDDQUAG
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VTTSTVGTVREF:   //VDDST6/GT
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.PchVolRef:   //VTTVREF
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.PchClkRef:   //PVTT_9CG_GPIO
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.VTTDMI:   //QTY9464_DMI
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.VTTVCCSATT:   //VTT_VCCSATT
                    if (SystemInfor(Vol, 0) != "") buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VccCoreVoltageOffset:
                    if (SystemInfor(Vol, 0) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VccSTGVoltageOffset:
                    if (SystemInfor(Vol, 0) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VccIOVoltageOffset:
                    if (SystemInfor(Vol, 0) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VccSFRVoltageOffset:
                    if (SystemInfor(Vol, 0) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VccPLL_OCVoltageOffset:
                    if (SystemInfor(Vol, 0) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.DDRVoltageOffset:
                    if (SystemInfor(Vol, 0) != "") buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.VccSTGIOP:
                    // Appends "100 rpm" through "5000 rpm", 50 strings, on every call; this case
                    // does not consult SystemInfor.
                    for (int n = 1; n <= 50; n++)
                    {
                        string val = n * 100 + " rpm";
                        csFanThreshold.Add(val);
                    }
                    break;
                // CoreFanIndex and PumpFanIndex both append 100, 75, 50 and 25 to the same
                // csFanCtl list, so each call for either item adds four more entries.
                case (int)SYSTEMINFOR.CoreFanIndex:
                case (int)SYSTEMINFOR.PumpFanIndex:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;


                //No data for listbox and list build.
                case (int)SYSTEMINFOR.CPUCore:
                // These items have nothing to build. Listing them keeps them apart from unknown
                // values, which also fall through without action.
                case (int)SYSTEMINFOR.IA_Ratio:
                case (int)SYSTEMINFOR.DDRVREF:
                    break;
            }
        }

        private void buildRefVolTable()
        {
            
                // Codes 254 down to 129 map to 124000..249000 (126 entries), and codes 0..127 map
                // to 250000..377000 at 1000 per code. Math.Abs wraps only the product here, which
                // gives the same result because the divisor is positive.
                int i = 254;
                while (i >= (int)VOLTAGE_THRESHOLD.RefVol_Lower + 129)
                {
                    vt.DDRRefToSMBVal.Add(i);
                    vt.DDRRef.Add(((int)VOLTAGE_THRESHOLD.RefVol_Lower + 124000) + (Math.Abs((i - 254) * (125000)) / (254 - 129)));
                    i--;
                }
                i = 0;
                while (i <= 127)
                {
                    vt.DDRRefToSMBVal.Add(i);
                    vt.DDRRef.Add(((int)VOLTAGE_THRESHOLD.RefVol_Lower + 250000) + (Math.Abs(i * (127000)) / (127 - 0)));
                    i++;
                }
            
        }
        private void buildRefVolTable2()
        {
            int curIndex = 0;
            // The DRAM table is needed to turn the hardware reading into a voltage. buildVolTable6
            // checks the flag under its lock, so a concurrent build from the constructor does
            // not append a second range, and this call waits until the table is filled.
            buildVolTable6();
            // With bHWAction true this reads the DRAM regulator each time the table is rebuilt,
            // and curIndex receives the resulting position in Vol6.
            getVol(11, ref curIndex ,true);
            // Half the DRAM voltage becomes the first value of the upper range; for example,
            // 120000 gives max = 60000 and t1 = 59500.
            long max = curIndex>=0? vt.Vol6[curIndex] / 2:60000;

            long t = 1;
            long t1 = max - 500;
            long e = 128;
            long f = max;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // e1 is the number of 500 steps from 12000 up to t1, plus one. At 1.2 V this is 95 + 1
            // = 96, so codes 96 down to 1 give 12000 up to 59500.
            int e1 = (int)((t1 - 12000) / 500) + 1;
            int i1 = e1;
            while (i1 >= t)
            {
                vt.DDRRef2ToSMBVal.Add(i1 > 127 ? 127:i1);
                // The divisor t - e1 cannot be 0: the lowest Vol6 value, 60000, still gives e1 =
                // 36.
                vt.DDRRef2.Add(12000 + Math.Abs((i1-e1) * (t1-12000)/(t-e1)));
                i1--;
            }
            // At 1.2 V, f1 = 127 + 128 = 255, so codes 128 to 255 give 60000 to 123500. Vol6 tops
            // out at 220000, which keeps f at or below 110000 and f1 - e positive.
            int f1 = (int)((123500 - f) / 500) + (int)e;
            i1 = (int)e;
            while (i1 <= f1)
            {
                // Codes are clamped: DRAM at 1.2 V or below pushes upper codes past 254, and 1.52
                // V or above pushes lower codes past 127. Clamped positions share a code and a
                // lookup by code finds the first one; at 1.2 V, code 254 finds 123000 and never
                // 123500.
                vt.DDRRef2ToSMBVal.Add(i1>254? 254:i1);
                vt.DDRRef2.Add(f+Math.Abs((i1-e)*(123500-f)/(f1-e)));
                i1++;
            } 
        }
        /// <summary>
        /// Fills the DDRRef3 lists: codes 96..1 map to 12000..59500 and codes 128..255 to
        /// 60000..123500 at 500 per code. These are the voltages buildRefVolTable2 yields for DRAM
        /// at 1.2 V, but code 255 is kept as is.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            while (i >=(int)(VOLTAGE_THRESHOLD.RefVol3_Lower)+1)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((int)VOLTAGE_THRESHOLD.RefVol3_Lower + 12000 + Math.Abs((i - 96) * (47500) / (-95)));
                i--;
            }

            i = 128;
            while (i <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((int)VOLTAGE_THRESHOLD.RefVol3_Lower + 60000 + Math.Abs((i - 128) * (63500) / (127)));
                i++;
            }
        }
        private void buildRefVolTable4()
        {
            // The RefVol4 thresholds equal the Vol4 ones (Upper 131000, Lower 0), so DDRRef4 ends
            // up identical to the Vol4 table for either value of bGP80.
            long value1 = bGP80?188:168;
            long value2 = bGP80?129:129;
            long value3 = bGP80?(long)VOLTAGE_THRESHOLD.RefVol4_Lower + 60000: (long)VOLTAGE_THRESHOLD.RefVol4_Lower + 60000;
            long value4 = bGP80?119000: (long)VOLTAGE_THRESHOLD.RefVol4_Upper - 32000;
            long value5 = bGP80?(long)VOLTAGE_THRESHOLD.RefVol4_Lower:(long)VOLTAGE_THRESHOLD.RefVol4_Lower;
            long value6 = bGP80?80:100;
            long value7 = bGP80?120000 : 100000;
            long value8 = 200000;


            for (int i = (int)value1; i >= value2; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(value3 + Math.Abs((i - value1) * (value4 - value3) / (value2 - value1)));
            }

            for (int i = (int)value5; i <= value6; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(value7 + Math.Abs((i - value5) * (value8 - value7) / (value6 - value5)));
            }
        }
        private void buildRefVolTable5()
        {
            // Builds the same 186 values as buildVolTable1: -1, then 60000 to 152000 in steps of
            // 500, with the same exact-equality stop.
            long t = 60000;
            long u = 152000;
            long val = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                val = t + 500 * i;
                vt.DDRRef5.Add(val);
                i++;
            } while (val != u);
        }
        private void buildRefVolTable6()
        {
            // RefVol6_Upper is also 131000, so DDRRef6 has the same layout as DDRRef4 and Vol4.
            long value1 = bGP80?188:168;
            long value2 = bGP80?129:129;
            long value3 = bGP80?(long)VOLTAGE_THRESHOLD.RefVol6_Lower + 60000: (long)VOLTAGE_THRESHOLD.RefVol6_Lower + 60000;
            long value4 = bGP80?119000: (long)VOLTAGE_THRESHOLD.RefVol6_Upper - 32000;
            long value5 = bGP80?(long)VOLTAGE_THRESHOLD.RefVol6_Lower:(long)VOLTAGE_THRESHOLD.RefVol6_Lower;
            long value6 = bGP80?80:100;
            long value7 = bGP80?120000 : 100000;
            long value8 = 200000;


            for (int i = (int)value1; i >= value2; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(value3 + Math.Abs((i - value1) * (value4 - value3) / (value2 - value1)));
            }

            for (int i = (int)value5; i <= value6; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(value7 + Math.Abs((i - value5) * (value8 - value7) / (value6 - value5)));
            }
        }
        private void buildRefVolTable7()
        {
            // Codes 40..1 map to 60000..99000 and codes 128..228 to 100000..200000: 141 entries,
            // with code 128 (register 0) at position 40.
            int i = 40;
            while (i >= (int)VOLTAGE_THRESHOLD.RefVol7_Lower+1)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((int)VOLTAGE_THRESHOLD.RefVol7_Lower + 60000 + Math.Abs((i - 40) * (39000) / (-39)));
                i--;
            }
            i = 128;
            while (i <= 228)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((int)VOLTAGE_THRESHOLD.RefVol7_Lower + 100000 + Math.Abs((i - 128) * (100000) / (100)));
                i++;
            }
        }
        private void buildRefVolTable8()
        {
            // Codes 168..129 map to 60000..99000 and codes 0..100 to 100000..200000, with code 0
            // at position 40.
            int i = 168;
            while (i >= (int)VOLTAGE_THRESHOLD.RefVol8_Lower + 129)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((int)VOLTAGE_THRESHOLD.RefVol8_Lower + 60000 + Math.Abs((i - 168) * (39000) / (-39)));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((int)VOLTAGE_THRESHOLD.RefVol8_Lower + 100000 + Math.Abs(i * (100000) / (100)));
                i++;
            }
        }
        private void buildRefVolTable9()
        {
            // Codes 163..129 map to 60000..94000 and codes 0..105 to 95000..200000, with code 0 at
            // position 35.
            int i = 163;
            while (i >= (int)VOLTAGE_THRESHOLD.RefVol9_Lower + 129)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((int)VOLTAGE_THRESHOLD.RefVol9_Lower + 60000 + Math.Abs((i - 163) * (34000) / (-34)));
                i--;
            }
            i = 0;
            while (i <= 105)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((int)VOLTAGE_THRESHOLD.RefVol9_Lower + 95000 + Math.Abs(i * (105000) / (105)));
                i++;
            }
        }
        private void buildRefVolTable10()
        {
            // Codes 138..129 map to 320000..329000 and codes 0..80 to 330000..410000: 91 entries,
            // with code 0 at position 10.
            int i = 138;
            while (i >= (int)VOLTAGE_THRESHOLD.RefVol10_Lower + 129)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((int)VOLTAGE_THRESHOLD.RefVol10_Lower + 320000 + Math.Abs((i - 138) * (9000) / (-9)));
                i--;
            }
            i = 0;
            while (i <= 80)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((int)VOLTAGE_THRESHOLD.RefVol10_Lower + 330000 + Math.Abs(i * (80000) / (80)));
                i++;
            }
        }
        #endregion

        #region Device related Module

        /// <summary>
        /// pos is a position in the item's table and must be inside it, since it is used as an
        /// index with no check. Each branch turns pos into a code or a voltage and writes it.
        /// Writing 0 wherever the code list holds 128 is the inverse of getVol's 0 to 128 read for
        /// Vol2, the DRAM VREF channels and PCH; lists without 128 are unaffected. Unknown items
        /// are ignored.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            if (Vol == (int)SYSTEMINFOR.RingMutipler)
            {
                if (SystemInfor(Vol, 0) != "") setRingMutilper(vt.RingRatio[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccCore)
            {
                if (SystemInfor(Vol, 0) != "")
                {
                    int data = (int)vt.Vol1[pos];
                    // Passes the table voltage in 10 µV units; position 0 of Vol1 passes -1.
                    up9506.setVCore(0x8a,data);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VccSTG)
            {
                // For example, position 45 holds code 128, so the register receives 0, which
                // getVol reads back as position 45.
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccIO)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccSFR)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccPLL_OC)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.CPUVccDDRAMRef)
            {
                if (SystemInfor(Vol, 0) != "")
                {
                    int DDRRef2V = 0;
                    // Before the DRAM voltage changes, the current channel A and B VREF voltages
                    // are recorded through the DDRRef2 table built for the old DRAM voltage. The
                    // raw code is not remapped here, so a raw 0 finds no entry and the cached
                    // m_RefVol2 or m_RefVol3 is kept.
                    DDRRef2V = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                    int DDRRef2P1 = vt.DDRRef2ToSMBVal.IndexOf(DDRRef2V);
                    if (DDRRef2P1 >= 0 && DDRRef2P1 < vt.DDRRef2.Count())
                        m_RefVol2 = vt.DDRRef2[DDRRef2P1];

                    int DDRRef3V = 0;
                    DDRRef3V = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                    int DDRRef3P1 = vt.DDRRef2ToSMBVal.IndexOf(DDRRef3V);
                    if (DDRRef3P1 >= 0 && DDRRef3P1 < vt.DDRRef2.Count())
                        m_RefVol3 = vt.DDRRef2[DDRRef3P1];
                    int iCurrentIndex = 0;
                    getVol(11, ref iCurrentIndex, true);
                    // Moves toward the target at most five positions (5000, or 50 mV) per write;
                    // going from position 60 to 72 writes 65, 70 and then 72. When pos equals the
                    // current position, one write of that same value is made.
                    if (pos >= iCurrentIndex)
                    {
                        while (true)
                        {
                            iCurrentIndex = pos > (iCurrentIndex + 5) ? (iCurrentIndex + 5) : pos;
                            // The register receives the voltage divided by 100 (120000 becomes
                            // 1200), the inverse of the ×100 in getVol.
                            pv3203.setVolReg(0x42, (int)vt.Vol6[iCurrentIndex] / 100);
                            if (pos == iCurrentIndex) break;
                        }
                    }
                    else
                    {
                        while (true)
                        {
                            iCurrentIndex = pos < (iCurrentIndex - 5) ? (iCurrentIndex - 5) : pos;
                            pv3203.setVolReg(0x42, (int)vt.Vol6[iCurrentIndex] / 100);
                            if (pos == iCurrentIndex) break;
                        }
                    }
                    // Rebuilds DDRRef2 for the new DRAM voltage, which it rereads from the
                    // regulator, so the VREF code lists now follow the new half-voltage.
                    buildRefVolTable2();
                    //Select Match RefVol2
                    if (DDRRef2V != 0)
                    {
                        // Rewrites each recorded VREF voltage under its new code, so the reference
                        // voltage itself stays where it was. For example, 60000 is code 128 with
                        // DRAM at 1.2 V, but code 15 after DRAM moves to 1.35 V, whose lower range
                        // runs from code 111 (12000) to code 1 (67000).
                        DDRRef2P1 = vt.DDRRef2.IndexOf(m_RefVol2);
                        setVol((int)SYSTEMINFOR.VTTDDRAVREF, DDRRef2P1);
                    }
                    //Select Match RefVol3
                    if (DDRRef3V != 0)
                    {
                        DDRRef3P1 = vt.DDRRef2.IndexOf(m_RefVol3);
                        setVol((int)SYSTEMINFOR.VTTDDRBVREF, DDRRef3P1);
                    }
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VTTDDRVREF)
            {
                // The Super I/O GPIO output call comes before the gate, so it runs even when
                // SystemInfor then skips the write. The channel A and B branches below do the
                // same.
                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VTTDDRAVREF)
            {
                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VTTDDRBVREF)
            {
                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                // Channel B writes a code taken from DDRRef2, the same list channel A uses.
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VTTSTG)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VTTUAGVREF)
            {
                if (SystemInfor(Vol, 0) != "")
                {
                    int data = (int)vt.DDRRef5[pos];
                    // Passes the DDRRef5 voltage to up9506; position 0 passes -1.
                    up9506.setVccGT(0x8a,data);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VTTSTVGTVREF)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.PchVolRef)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.PchClkRef)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VTTDMI)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VTTVCCSATT)
            {
                if (SystemInfor(Vol, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
            }            
            else if (Vol == (int)SYSTEMINFOR.VccCoreVoltageOffset)
            {
                // Passes the offset as position * 100, using the same selector numbers getVol
                // gives to getVolOffset.
                if (SystemInfor(Vol, 0) != "")  setVolOffset(0, (int)vt.VolOffset1[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccSTGVoltageOffset)
            {
                if (SystemInfor(Vol, 0) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccIOVoltageOffset)
            {
                if (SystemInfor(Vol, 0) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccSFRVoltageOffset)
            {
                if (SystemInfor(Vol, 0) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.VccPLL_OCVoltageOffset)
            {
                if (SystemInfor(Vol, 0) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVoltageOffset)
            {
                if (SystemInfor(Vol, 0) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
            }
            
        }
        #endregion
        #region Device infomation
        /// <summary>
        /// Returns the display label for an item, or an empty string when the item is not offered;
        /// the rest of the class uses that emptiness as its on/off switch. index is not read.
        /// Unknown items return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string s = "";
            byte data = 0;
            switch (info)
            {
                case (int)Mainboard.INFOR.CPU_BRAND:
                    s = "Intel";
                    break;
                case (int)Mainboard.INFOR.MB_BRAND:
                    s = sMB;
                    break;
                case (int)Mainboard.INFOR.CPU_DRIVER:
                    s = "Intel";
                    break;
                case (int)Mainboard.INFOR.MB_DRIVER:
                    s = sMB;
                    break;
                case (int)Mainboard.INFOR.SuperIO_DRIVER:
                    s = "Nuvoton";
                    break;
                case (int)Mainboard.INFOR.SuperIO_BRAND:
                    s = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.RingMutipler:   //CPU Ring Ratio
                    // The ring ratio is offered only when CPU.LockMailBox() returns false.
                    s = (CPU.LockMailBox() ? "" : "Ring Ratio");  //CPU Ring Ratio
                    break;
                case (int)SYSTEMINFOR.CPUMutipler:   //CPU Ratio
                    s = ("CPU Ratio");  //CPU Ratio
                    break;


                case (int)SYSTEMINFOR.CPUCore:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.IA_Ratio:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.FSBMutipler:   //FSB BCLK
                    // The FSB, VccCore, VTTUAGVREF and SYS_ThresHold labels appear only when sMB
                    // contains "Z2".
                    s = (sMB.Contains("Z2") ? "Base Clock (MHz)" : ""); //FSB BCLK
                    break;
                case (int)SYSTEMINFOR.BIOS_VER:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.MB_SKU:
                    s = "1";
                    break;

                case (int)SYSTEMINFOR.VccCore:   //CPU_Core_V
                    s = (sMB.Contains("Z2") ? "CPU Core voltage" : "");//CPU Core voltage
                    break;
                case (int)SYSTEMINFOR.VccSTG:   //CPU_SA_V
                    s = ("SA voltage");  //SA voltage
                    break;
                case (int)SYSTEMINFOR.VccIO:   //CPU_IO_V
                    s = ("IO voltage");  //IO voltage
                    break;
                case (int)SYSTEMINFOR.VccSFR:   //CPU_Pll_V
                    // The VccSFR and VTTSTVGTVREF labels follow bSeparate, so their tables, reads
                    // and writes depend on the G_21 probe made in the constructor.
                    s = (bSeparate ? "PLL voltage" : "");  //PLL voltage
                    break;
                case (int)SYSTEMINFOR.VccPLL_OC:   //CPU_Pll_OC_V
                    s = ("PLL OC voltage");  //PLL OC voltage
                    break;
                case (int)SYSTEMINFOR.CPUVccDDRAMRef:   //CPU_Dram_V
                    s = ("DRAM voltage");  //DRAM voltage
                    break;
                case (int)SYSTEMINFOR.DDRVREF:   //Core_VDDVREF
                    s = ("DDR VREF");  //DDR VREF
                    break;
                case (int)SYSTEMINFOR.VTTDDRVREF:   //DRAM VPP
                    s = ("DRAM VPP voltage");  //DRAM VPP voltage
                    break;
                case (int)SYSTEMINFOR.VTTDDRAVREF:   //VDDQA_VREF 
                    s = ("DRAM CH__A VREF (V)");  //DRAM CH__A VREF (V)
                    break;
                case (int)SYSTEMINFOR.VTTDDRBVREF:   //VDDQB_VREF 
                    s = ("DRAM CH__B VREF (V)");  //DRAM CH__B VREF (V)
                    break;
                case (int)SYSTEMINFOR.VTTSTG:   //VDD_ST
                    s = ("ST voltage"); //ST voltage
                    break;
                case (int)SYSTEMINFOR.VTTUAGVREF:   //VDDQ_UAG_VREF
                    s = (sMB.Contains("Z2") ? "GT voltage" : ""); // / "GT voltage";
                    break;
                case (int)SYSTEMINFOR.VTTSTVGTVREF:   //VDDST6/VDDQGT
                    s = (bSeparate ? "ST V6 voltage" : ""); //ST V6 voltage
                    break;
                case (int)SYSTEMINFOR.PchVolRef:   //VTTVCCIO_GPIO_V
                    s = ("PCH voltage");  //PCH voltage
                    break;
                case (int)SYSTEMINFOR.PchClkRef:   //VTTS0CG_GPIO
                    s = ("PCH CLK voltage");  //PCH CLK voltage
                    break;
                case (int)SYSTEMINFOR.VTTDMI:   //QTY9464_DMI
                    s = ("DMI voltage");  //DMI voltage
                    break;
                case (int)SYSTEMINFOR.VTTVCCSATT:   //VTTVCC_SATT
                    // An empty label here and on the six offset items makes buildTable, getVol and
                    // setVol skip them.
                    s = "";
                    break;
                case (int)SYSTEMINFOR.VccCoreVoltageOffset:   //CPU_Core_Voltage_Offset
                    s = "";
                    break;
                case (int)SYSTEMINFOR.VccSTGVoltageOffset:   //CPU_SA_Voltage_Offset
                    s = "";
                    break;
                case (int)SYSTEMINFOR.VccIOVoltageOffset:   //CPU_IO_Voltage_Offset
                    s = "";
                    break;
                case (int)SYSTEMINFOR.VccSFRVoltageOffset:   //CPU_Pll_Voltage_Offset
                    s = "";
                    break;
                case (int)SYSTEMINFOR.VccPLL_OCVoltageOffset:   //CPU_Pll_OC_Voltage_Offset
                    s = "";
                    break;
                case (int)SYSTEMINFOR.DDRVoltageOffset: //DRAM_Voltage_Offset
                    s = "";
                    break;
                case (int)SYSTEMINFOR.CPUCoreGT_V:
                    s = ("GT voltage"); //GT voltage
                    break;
                case (int)SYSTEMINFOR.DDR:   //HWConfig_DDR/DRAM
                    s = ("DRAM voltage");//DRAM voltage
                    break;
                case (int)SYSTEMINFOR.VccIOA_V:   //HWConfig_VccIOA/CPU_IO
                    s = ("CPU IO voltage");//CPU IO voltage
                    break;
                case (int)SYSTEMINFOR.VccSA_V:   //HWConfig_VccSA/CPU_Sa
                    s = ("CPU SA voltage");//CPU SA voltage
                    break;
                case (int)SYSTEMINFOR.VccPCH_V:   //HWConfig_VccPCH
                    s = ("PCH voltage"); //PCH voltage
                    break;
                case (int)SYSTEMINFOR.CPUVccstgIOP:
                    s = "";
                    break;
                case (int)SYSTEMINFOR.BUSPLL_VCC_SFR:
                    s = "";
                    break;
                case (int)SYSTEMINFOR.VccSTGIOP:
                    s = "";
                    break;
                case (int)SYSTEMINFOR.CoreFanIndex:   //CPU fan (rpm)
                    s = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PumpFanIndex:   //PUMP fan (rpm)
                    s = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SysFan1Index:   //SYS Fan (rpm)
                    s = "SYS fan 1"; //SYS fan 1
                    break;
                case (int)SYSTEMINFOR.SysFan2Index:   //SYS Fan2 (rpm)
                    s = "SYS fan 2"; //SYS fan 2
                    break;
                case (int)SYSTEMINFOR.SysFan3Index:   //SYS Fan3 (rpm)
                    s = "SYS fan 3"; //SYS fan 3
                    break;
                case (int)SYSTEMINFOR.SysFan4Index:    //SYS Fan4 (rpm)
                    s = "SYS fan 4"; //SYS fan 4
                    break;
                case (int)SYSTEMINFOR.FAN:
                    s = "";
                    break;

                case (int)SYSTEMINFOR.CPU_ThresHold:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.CLC_ThresHold:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.SYS_ThresHold:
                    s = (sMB.Contains("Z2") ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.Core:
                    s = "";
                    break;
                case (int)SYSTEMINFOR.TUv_Core:
                    s = ("CPU");
                    break;
                case (int)SYSTEMINFOR.SYS_ID:
                    s = ("System");
                    break;
                case (int)SYSTEMINFOR.Mb:
                    s = "";
                    break;
                case (int)SYSTEMINFOR.SIO_VEN:
                    s = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYS_VEN:
                    break;
                case (int)SYSTEMINFOR.EC_VEN:
                    s = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LAN_ID:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.SHV_SKU:
                    // Convert.ToByte throws OverflowException for values above 255. Any value from
                    // 0x80 to 0xFF has bit 7 set and yields "1".
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    s = (((data >> 7) == 1) ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.AUDIO_ID:
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6, so the result is "1" exactly when that bit is set, for
                    // example 0x40 or 0xC0.
                    data = (byte)(data & 0x40);
                    s = (((data >> 6) == 1) ? "1" : "");
                    break;
            }
            return s;
        }
        /// <summary>
        /// OC_INFOR_HW
        /// given Hardware Id
        /// return device name 
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            // Returns the localized name of an item from the application's resources, applying the
            // same LockMailBox, "Z2" and bSeparate conditions as SystemInfor. FindResource throws
            // ResourceReferenceKeyNotFoundException for a missing key, and the call requires a
            // running WPF Application.Current.
            string str = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RingMutipler:   //CPU ring ratio
                    str = (CPU.LockMailBox() ? "" : (string)(Application.Current.FindResource("m_Ringratio")));
                    break;
                case (int)SYSTEMINFOR.VccCore:   //CPU_Vcore
                    str = (sMB.Contains("Z2") ? (string)(Application.Current.FindResource("m_CPUCore_V")) : "");
                    break;
                case (int)SYSTEMINFOR.VccSTG:   //CPU_Vcore_SA
                    str = ((string)(Application.Current.FindResource("m_SA_V")));
                    break;
                case (int)SYSTEMINFOR.VccIO:   //CPU_Vcore_IO
                    str = ((string)(Application.Current.FindResource("m_IO_V")));
                    break;
                case (int)SYSTEMINFOR.VccSFR:   //CPU_Vpll
                    str = (bSeparate ? (string)(Application.Current.FindResource("m_PLL_V")) : "");
                    break;
                case (int)SYSTEMINFOR.VccPLL_OC:   //CPU_VpllOC
                    str = ((string)(Application.Current.FindResource("m_PLLOC_V")));
                    break;
                case (int)SYSTEMINFOR.CPUVccDDRAMRef:   //CPU_VccDDR
                    str = ((string)(Application.Current.FindResource("m_DRAM_V")));
                    break;
                case (int)SYSTEMINFOR.VTTDDRVREF:  //DRAM VPP
                    str = ((string)(Application.Current.FindResource("m_DRAMVPP_V")));
                    break;
                case (int)SYSTEMINFOR.VTTDDRAVREF: //VDDQ_A
                    str = ((string)(Application.Current.FindResource("m_DRAM_A_VREF_V")));
                    break;
                case (int)SYSTEMINFOR.VTTDDRBVREF: //VDDQ_B
                    str = ((string)(Application.Current.FindResource("m_DRAM_B_VREF_V")));
                    break;
                case (int)SYSTEMINFOR.VTTSTG:  //VDDST
                    str = ((string)(Application.Current.FindResource("m_ST_V")));
                    break;
                case (int)SYSTEMINFOR.VTTUAGVREF:   //VccVREF_UAG
                    str = (sMB.Contains("Z2") ? (string)(Application.Current.FindResource("m_GT_V")) : "");
                    break;
                case (int)SYSTEMINFOR.VTTSTVGTVREF:
                    str = (bSeparate ? (string)(Application.Current.FindResource("m_STV6_V")) : "");
                    break;
                case (int)SYSTEMINFOR.PchVolRef:   //VTTVCCIO_GPIO_V
                    str = ((string)(Application.Current.FindResource("m_PCH_V")));
                    break;
                case (int)SYSTEMINFOR.PchClkRef:   //VTTS0CG_GPIO
                    str = ((string)(Application.Current.FindResource("m_PCHCLK_V")));
                    break;
                case (int)SYSTEMINFOR.VTTDMI:   //QTY9464_DMI
                    str = ((string)(Application.Current.FindResource("m_DMI_V")));
                    break;
                case (int)SYSTEMINFOR.VTTVCCSATT:   //VTT_VCCSATT
                    str = "";
                    break;
            
                case (int)SYSTEMINFOR.VccCoreVoltageOffset:   //CPU_Core_Voltage_Offset
                    str = "";
                    break;
                case (int)SYSTEMINFOR.VccSTGVoltageOffset:   //CPU_SA_Voltage_Offset
                    str = "";
                    break;
                case (int)SYSTEMINFOR.VccIOVoltageOffset:   //CPU_IO_Voltage_Offset
                    str = "";
                    break;
                case (int)SYSTEMINFOR.VccSFRVoltageOffset:   //CPU_Pll_Voltage_Offset
                    str = "";
                    break;
                case (int)SYSTEMINFOR.VccPLL_OCVoltageOffset:   //CPU_Pll_OC_Voltage_Offset
                    str = "";
                    break;
                case (int)SYSTEMINFOR.DDRVoltageOffset: //DRAM_Voltage_Offset
                    str = "";
                    break;

                case (int)SYSTEMINFOR.CPUCoreGT_V:
                    str = (string)(Application.Current.FindResource("m_GT_V"));
                    break;
                case (int)SYSTEMINFOR.DDR:   //HWConfig_DDR/DRAM
                    str = (string)(Application.Current.FindResource("m_DRAM_V"));
                    break;
                case (int)SYSTEMINFOR.VccIOA_V:   //HWConfig_VccIOA/CPU_IO
                    str = ((string)(Application.Current.FindResource("m_IO_V")));
                    break;
                case (int)SYSTEMINFOR.VccSA_V:   //HWConfig_VccSA/CPU_Sa
                    str = ((string)(Application.Current.FindResource("m_SA_V")));
                    break;
                case (int)SYSTEMINFOR.VccPCH_V:   //HWConfig_VccPCH
                    str = ((string)(Application.Current.FindResource("m_PCH_V")));
                    break;
                case (int)SYSTEMINFOR.CoreFanIndex:   //CoreFan
                    str = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PumpFanIndex:   //PumpFan
                    str = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SysFan1Index:   //SysFan1
                    str = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SysFan2Index:   //SysFan2
                    str = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SysFan3Index:   //SysFan3
                    str = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SysFan4Index:    //SysFan4
                    str = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN:
                    str = "";
                    break;


                case (int)SYSTEMINFOR.TUv_Core:
                    str = (string)(Application.Current.FindResource("m_CPU"));
                    break;
                case (int)SYSTEMINFOR.SYS_ID:
                    str = (string)(Application.Current.FindResource("m_SYS"));
                    break;
                case (int)SYSTEMINFOR.Mb:
                    str = "";
                    break;

                //No data for listbox and list build.
                case (int)SYSTEMINFOR.FSBMutipler:    //FSB BCLK
                case (int)SYSTEMINFOR.CPUMutipler:
                case (int)SYSTEMINFOR.DDRVREF:
                case (int)SYSTEMINFOR.BIOS_VER:
                case (int)SYSTEMINFOR.MB_SKU:
                case (int)SYSTEMINFOR.BUSPLL_VCC_SFR:
                case (int)SYSTEMINFOR.CPUVccstgIOP:
                case (int)SYSTEMINFOR.VccSTGIOP:
                    break;
            }
            return str;
        }
        #endregion

        /// <summary>
        /// Each _SLV and _PORT pair gives the first and second arguments of ByteRead and ByteWrite.
        /// Several items share a slave and differ only by port; VOL2, VOL3 and REFVOL8 are all
        /// 0x20, with ports 1, 2 and 3. Because members share values, converting such a value back
        /// to a name may give any of them.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x42,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Voltage limits in the same 10 µV units as the tables, except the FSB pair, which is
        /// compared as floats with FSB table entries. Each Lower value is 0. Lowers are added into
        /// the table formulas and loop bounds and also returned as minIndex, so changing one shifts
        /// both the table voltages and the minimum position reported.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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
        }
    }
}
