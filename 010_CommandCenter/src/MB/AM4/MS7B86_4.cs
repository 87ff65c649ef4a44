/*
 * Turns raw hardware bytes into displayable readings and settings for one Mainboard subclass, and
 * writes chosen settings back. The constructor fills lookup tables in parallel through buildTable.
 * In each table a value list (Vol1, DDRRef and so on, scaled so that 120000 shows as 1.2000) runs
 * in step with a ...ToSMBVal list of raw register bytes, so one slider position names both.
 * getTemp and getVol query the sensor, CPU, register and BIOS services only when bHWAction is
 * true, and otherwise return the cached m_ fields. GetDRAMFrequency queries every time, and setVol
 * writes the raw byte for a chosen position. An empty string from SystemInfor marks an item absent
 * and gates table building, reads and writes alike.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.MB.AMD;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Items are addressed by int codes. buildTable and getVolCount use small literal codes (6 for
    /// Vol1, 7 for Vol2, 17 for DDRRef and so on). getVol, setVol, getVolDefault and the warning
    /// methods use the nested VOLTAGE_TYPE values, and the sensor readings use OC_HW_INFOR. A new
    /// item therefore needs matching cases in SystemInfor, buildTable, getVolCount, getVol and
    /// setVol, or it will show an empty list or return 0.
    /// </summary>
    internal class MS7B86_4 : Mainboard
    {
        /// <summary>
        /// Copied over GPUGear in the iGPU branch of getVol. While it stays empty, and the CMOS
        /// value is 0x7F or not positive, that branch falls through to getIGDFrequency.
        /// </summary>
        string GPUEngine = "";
        /// <summary>
        /// Order matters here. The tables must exist before any getVol, setVol or getVolCount call
        /// indexes them, and the sensor indices chosen after them decide which branches getTemp
        /// takes.
        /// </summary>
        public MS7B86_4()
        {
            // The INI file holds the VOL/CPU key. setVol writes "on" to it and getVol reads it to
            // choose between BIOS values and live register reads for the CPU core voltage. Because
            // it is a file, the choice persists across runs.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for codes 0 to 31 concurrently, and Parallel.For returns only after
            // every iteration finishes. Codes without a case do nothing, and the fan cases (60 and
            // the OC_HW_INFOR values) lie outside this range. Each handled code fills its own
            // lists, except the Vol4 table, which codes 9 and 18 can both reach at once;
            // buildVolTable4 guards that with a lock.
            Parallel.For(0, 32, i => {
                // Iterations run concurrently, so these log lines can appear in any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });

            // The low nibble of the CPU fan mode picks which sensor index getTemp reads for the
            // CPU: 2 selects 145, 8 selects 9, and any other value keeps the inherited nCPUtemp.
            // getTemp applies its CPU-specific offsets only when nCPUtemp is 9, so the fan mode
            // also decides whether those offsets are used.
            byte nCPUFanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank);
            switch ((byte)(nCPUFanMode & 0x0F))
            {
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    nCPUtemp = 9;
                    break;
                default: break;
            }
            // Fixed sensor indices for the NB and second system readings. nSystemp, nSystemp5 and
            // nCPUtemp2 keep their inherited values.
            nNBtemp = 146;
            nSystemp2 = 148;
            
        }
        // Read motherboard Temperature
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Codes with no case below return 0.
            int vol = 0;
            
            // Each sensor case reads hardware only when bHWAction is true and SystemInfor gives a
            // non-empty label for that code. Otherwise it returns the m_ field stored by the last
            // hardware read, which lets frequent UI refreshes avoid touching the device.
            switch (Temp)
            {
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPUTEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_CPUTEMP) != "")
                    {
                        // A raw reading of 0 or 0xFF counts as invalid. It is replaced by
                        // getCPUCoreTempTjmax minus getCPUCoreTemp; for example, 100 and 40 give
                        // 60.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        // The three CPU_Real_Name tests are exclusive, and they apply whether the
                        // value came from the sensor or from the fallback above. Subtracting can
                        // make m_CPUTemp negative when the reading is small.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (nCPUtemp == 9)
                            {
                                // && binds tighter than ||. The 20-degree subtraction therefore
                                // happens when TDP is 95 and the first market-name substring is
                                // absent, or whenever the second substring is present, whatever
                                // the TDP.
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X") || m_CPU_MARKET_NAME.Contains("1600X"))
                                    m_CPUTemp -= 20;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (nCPUtemp == 9)
                            {
                                // Only a TDP of 105 triggers the 10-degree subtraction in this
                                // branch. Other TDPs keep the raw value.
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                    m_CPUTemp -= 10;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            // A TDP of 140 subtracts 10; every other TDP subtracts 27. Unlike the
                            // two branches above, this one does not depend on nCPUtemp.
                            m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                        }
                    }
                    vol = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU2TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_CPU2TEMP) != "")
                    {
                        // The second CPU sensor uses the same 0/0xFF fallback but gets no
                        // CPU-specific offsets.
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xFF)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    vol = m_CPUTemp2;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_SYSTEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_SYSTEMP) != "")
                    {
                        // Readings of 0xFF or more are rejected and the previous m_SYSTemp is
                        // kept. A reading of 0 is accepted here, unlike in the CPU cases.
                        int tsystemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = tsystemp < 0xFF ? tsystemp : m_SYSTemp;
                    }
                    vol = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_NBTEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_NBTEMP) != "")
                    {
                        int tnbtemo = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = tnbtemo < 0xFF ? tnbtemo : m_NBTemp;
                    }
                    vol = m_NBTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM2TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM2TEMP) != "")
                    {
                        int tsystemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = tsystemp2 < 0xFF ? tsystemp2 : m_SYSTemp2;
                    }
                    vol = m_SYSTemp2;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM3TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM3TEMP) != "")
                    {
                        // System temperatures 3 and 4 come from hw7_GetTemperature channels 0 and
                        // 1 rather than from a hw_GetnVolt sensor index, with the same 0xFF
                        // rejection.
                        int tsystemp3 = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = tsystemp3 < 0xFF ? tsystemp3 : m_SYSTemp3;
                    }
                    vol = m_SYSTemp3;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM4TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM4TEMP) != "")
                    {
                        int tsystemp4 = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = tsystemp4 < 0xFF ? tsystemp4 : m_SYSTemp4;
                    }
                    vol = m_SYSTemp4;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM5TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_SYSTEM5TEMP) != "")
                    {
                        int tsystemp5 = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = tsystemp5 < 0xFF ? tsystemp5 : m_SYSTemp5;
                    }
                    vol = m_SYSTemp5;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_DIGI_CPU_TEMP:
                    // The two digital cases query the CPU service on every call, whatever
                    // bHWAction is, and cache nothing.
                    vol = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_DIGI_TJMAX_SETTING:
                    vol = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return vol;
        }
        /// <summary>
        /// Reads a DRAM type code, sets ratio (written back through the ref) and returns the
        /// frequency truncated to an int. It uses either ratio*2*blck, or
        /// (ratio*2*13333+5)*blck/10000 for the two-thirds steps. For example, code 0x20 on the
        /// second path gives ratio 8, and with blck 100 the result is (213328+5)*100/10000 =
        /// 2133.33, so 2133.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int vol = 0;
            uint DramType;
            // A CPU_Real_Name substring chooses the path. The first path reads the type through
            // readPCICFG; the second reads it through READ_SMU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] reg = new uint[4];
                // Reads CPUID leaf 1. The 0xFF0FF0 mask keeps the family and model fields with
                // their extended parts, and drops stepping (bits 0–3) and processor type (bits
                // 12–13). If reg is null, eax stays 0 and a stays 0.
                Class_MSICPUService.CPUID(ref reg, 0x00000001);
                int a = 0;
                uint eax = 0;
                if (reg != null)
                {
                    eax = reg[0] & 0xFF0FF0;
                }
                // Of the values set here, only a == 2 changes the behaviour below: it selects
                // register 0x194 in the retry.
                if (eax == 0x610F00) // Bristol B2
                    a = 1;
                else if (eax == 0x610F30) //Bristol CC
                    a = 2;
                else if (eax == 0x630F00 || eax == 0x630F80) //Bristol E0
                    a = 3;
                else if (eax == 0x700F00) //Bristol E1
                    a = 4;

                // The 0xF8 mask clears bits 0–2, and everything above bit 7, of register 0x10C.
                // The value is written back before the 0x94 read, so the first read always happens
                // with those low bits at zero.
                uint SMUAddr = Class_PELRAVELCommService.readPCICFG(0x00, 0x01, 0x18, 0x10C);
                SMUAddr &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, SMUAddr);
                DramType = 0;
                // Only the low 5 bits form the type code. Codes 0x02 to 0x1F are matched below.
                DramType = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x94) & 0x1F;
                // A zero code triggers one retry. The low bits of 0x10C are set to 1 (when a == 2,
                // reading register 0x194) or to 3 (reading 0x94 again). SMUAddr still holds the
                // masked value, so the OR sets just those bits.
                if (DramType == 0)
                {
                    if (a == 2)
                    {
                        SMUAddr |= 1;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, SMUAddr);
                        DramType = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x194);
                    }
                    else
                    {
                        SMUAddr |= 3;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, SMUAddr);
                        DramType = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x94);
                    }
                    // Remasked, because the 0x194 read on the a == 2 path returns a full register.
                    DramType &= 0x1F;
                }
                try
                {
                    // Codes absent from this switch leave the result at 0 and ratio unchanged from
                    // what the caller passed.
                    switch (DramType)
                    {
                        // Example of the plain formula: ratio 1 at blck 100 gives
                        // 1*2*10000*100/10000 = 200.
                        case 0x02:
                            ratio = 1f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        // Example of the offset formula: ratio 2.5 at blck 100 gives
                        // (66665+5)*100/10000 = 667.0, but float rounding can truncate it to 666.
                        case 0x04:
                            ratio = 2.5f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x06:
                            ratio = 4f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x0A:
                            ratio = 4f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x0E:
                            ratio = 5f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x12:
                            ratio = 8f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x16:
                            ratio = 7f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x19:
                            ratio = 10.5f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x1A:
                            ratio = 8f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x1F:
                            ratio = 12f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception in the conversion yields 0 rather than propagating to the
                    // caller.
                    vol = 0;
                }
            }
            else
            {
                DramType = 0;
                // The type comes from the low 7 bits of READ_SMU at 0x00050200. When that is 0,
                // the second address 0x00150200 is tried once.
                DramType = Class_MSICPUService.READ_SMU(0x00050200, 0) & 0x7F;
                if (DramType == 0)
                    DramType = Class_MSICPUService.READ_SMU(0x00150200, 0) & 0x7F;
                try
                {
                    // Unlike the first path, unknown codes here fall into the default case.
                    switch (DramType)
                    {
                        case 0x14:
                            ratio = 5f;
                            // Code 0x14, ratio 5, blck 100: (133330+5)*100/10000 = 1333.35,
                            // truncated to 1333.
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x18:
                            ratio = 8f;
                            // Code 0x18, ratio 8, blck 100: 8*2*100 = 1600.
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x1C:
                            ratio = 7f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x20:
                            ratio = 8f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x24:
                            ratio = 12f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x28:
                            ratio = 10f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x29:
                            ratio = 10.25f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x2A:
                            ratio = 14f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x2B:
                            ratio = 10.75f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x2C:
                            ratio = 11f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x2D:
                            ratio = 15f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x2E:
                            ratio = 11.5f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x2F:
                            ratio = 11.75f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x30:
                            ratio = 16f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x31:
                            ratio = 12.25f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x32:
                            ratio = 12.5f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x33:
                            ratio = 17f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x34:
                            ratio = 13f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x35:
                            ratio = 13.25f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x36:
                            ratio = 18f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x37:
                            ratio = 13.75f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x38:
                            ratio = 14f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x39:
                            ratio = 19f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x3A:
                            ratio = 14.5f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x3B:
                            ratio = 14.75f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x3C:
                            ratio = 20f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        case 0x3D:
                            ratio = 15.25f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x3E:
                            ratio = 15.5f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                        case 0x3F:
                            ratio = 21f;
                            vol = (int)Convert.ToDouble(ratio * 2f * 10000 * blck / 10000f);
                            break;
                        default:
                            // Unknown codes, including 0 after both reads, are treated as ratio 8
                            // with the offset formula, which gives 2133 at blck 100 rather than 0.
                            ratio = 8f;
                            vol = (int)Convert.ToDouble((ratio * 2f * 13333f + 5f) * blck / 10000f);
                            break;
                    }
                }
                catch
                {
                    vol = 0;
                }
            }
            return vol;
        }

        // Item number of select time
        public override int getVolCount(int Vol, ref List<String> csItem)
        {
            // Cleared first so the list holds only this call's entries. Insert at index i, with i
            // equal to the current count, appends, so the entries keep table order.
            csItem.Clear();
            int volcount = 0;
            String sValue;
            // Cases use the small buildTable codes, not VOLTAGE_TYPE. Voltage tables store values
            // scaled by 100000 and show four decimals, so 120000 becomes "1.2000". The return
            // value is the number of entries.
            switch (Vol)
            {
                case 0:
                    volcount = vt.GPURatio.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        // GPU ratios show one decimal, multipliers two and FSB one, taken from
                        // lists that the CPU object fills in buildTable.
                        sValue = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 4:
                    volcount = vt.Multiplier.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 5:
                    volcount = vt.FSB.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 6:
                    volcount = vt.Vol1.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        // -1 is the Auto entry at index 0. It is shown as the localized m_Auto
                        // resource, and FindResource throws if that key is missing.
                        if (vt.Vol1[i] == -1)
                            sValue = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sValue = String.Format("{0:0.0000}", (vt.Vol1[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 7:
                    volcount = vt.Vol2.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sValue = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sValue = String.Format("{0:0.0000}", (vt.Vol2[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 8:
                    volcount = vt.Vol3.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        // Vol3 to Vol6 tables have no -1 entry, so they are formatted without the
                        // Auto check.
                        sValue = String.Format("{0:0.0000}", (vt.Vol3[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 9:
                    volcount = vt.Vol4.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.0000}", (vt.Vol4[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 10:
                    volcount = vt.Vol5.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.0000}", (vt.Vol5[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 11:
                    volcount = vt.Vol6.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.0000}", (vt.Vol6[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 17:
                    volcount = vt.DDRRef.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                // Codes 18 and 19 both list DDRRef2.
                case 18:
                case 19:
                    volcount = vt.DDRRef2.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.0000}", (vt.DDRRef2[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                // Codes 20 and 22–26 reuse the DDRRef list.
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    volcount = vt.DDRRef.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        sValue = String.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 21:
                    volcount = vt.DDRRef5.Count();
                    for (int i = 0; i < volcount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sValue = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sValue = String.Format("{0:0.0000}", (vt.DDRRef5[i] / 100000.0));
                        csItem.Insert(i, sValue);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // The fan codes copy the csFanCtl strings unformatted.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                // These three frequency codes produce an empty list and a count of 0.
                case (int)VOLTAGE_TYPE.Vol_iGPU_Frequency:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Frequency:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Frequency:
                    break;
            }

            return volcount;

        }

        // Read in real time item placement
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, so codes without a table lookup report position 0. Values are
            // carried scaled by 100000 and divided once at the end, so 120000 is returned as 1.2.
            pos1 = 0;
            Single fVol = 0;
            byte vol = 0;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.Vol_iGPU_Frequency:
                    // The iGPU clock is computed from READ_SMU when the CMOS value is usable.
                    // Otherwise a gear string is parsed, and failing that getIGDFrequency is used.
                    // Any exception gives 0.
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_iGPU_Frequency) != "")
                    {
                        try
                        {
                            string GPUGear = "";
                            // ret is later a divisor. Values of 0x7F, 0 or below skip the READ_SMU
                            // computation, so it never divides by zero.
                            int ret = getCMOSFunc(0x02, ref GPUGear, false);
                            GPUGear = GPUEngine;
                            if (ret != 0x7F && ret > 0)
                            {
                                uint[] reg = new uint[4];
                                Class_MSICPUService.CPUID(ref reg, 0x00000001);
                                int a = 0;
                                uint eax = 0;
                                if (reg != null)
                                {
                                    eax = reg[0] & 0xFF0FF0;
                                }
                                if (eax == 0x610F00) // Bristol B2
                                    a = 1;
                                else if (eax == 0x610F30) //Bristol CC
                                    a = 2;
                                else if (eax == 0x630F00 || eax == 0x630F80) //Bristol E0
                                    a = 3;
                                else if (eax == 0x700F00) //Bristol E1
                                    a = 4;
                                else
                                    a = 0;

                                uint GPUDPM_bias = 0xC001400C;
                                uint GPUDPM = Class_MSICPUService.READ_SMU(GPUDPM_bias, 0);
                                // Keeps bits 13–18 of the READ_SMU value at 0xC001400C, a field
                                // from 0 to 63.
                                GPUDPM = (GPUDPM >> 13) & 0x3F;
                                // The field is offset by 0x10 and multiplied by getCPUClock(true).
                                // For example, a field of 0x20 gives 48 times the clock.
                                Single SMUDPM = (Single)(GPUDPM + 0x10) * (Single)getCPUClock(true);
                                uint GPUCurrentDIDIVD = 0;
                                GPUCurrentDIDIVD = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                // Divides by ret*25 with two extra decimal digits, then rounds
                                // half up to a whole number. For example, SMUDPM 1000 and ret 6
                                // give 10000000/150 = 66666. The remainder 66 is at least 50, so
                                // 100 is added: 66766/100 = 667, matching 666.67 rounded.
                                Int32 igcl = (Int32)SMUDPM * 10000 / (ret * 25);
                                if (igcl % 100 >= 50)
                                    igcl += 100;
                                igcl /= 100;
                                // VOLT_UNIT converts the rounded clock to the 100000 scale that
                                // the final division at the end of getVol expects.
                                m_GPUFrequency = igcl * VOLT_UNIT;
                            }
                            else if (!GPUGear.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(GPUGear))
                            {
                                // The gear string may end in "MHz", which is stripped before
                                // float.Parse. For example, "1200MHz" becomes 1200, is stored as
                                // 120000000, and is returned as 1200. A parse failure lands in the
                                // catch and gives 0.
                                GPUGear = GPUGear.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(GPUGear) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    fVol = m_GPUFrequency;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Ratio_Setting:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_BCLK_Setting:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Frequency:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Core_Setting:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_Core_Setting) != "")
                    {
                        // Until setVol has written "on", the core voltage comes from BIOS
                        // settings, or is Auto. Afterwards it is read live from the VOL1
                        // registers.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // Captured before bFirstGetVol is cleared, so the times-10 retry below
                            // runs only on the call that actually read the BIOS.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // The BIOS is queried once. Later calls reuse m_Vol1 and only redo
                                // the position lookup.
                                if (bFirstGetVol)
                                {
                                    List<string> strBios = new List<string>();
                                    bool bstringformat = false, bstringformat2 = false, bstringformat3 = false,
                                        bstringformat4 = false, bstringformat5 = false, bstringformat6 = false, bstringformat7 = false;
                                    string radeonval = "0", cribval = "0", summitval = "0", summitval2 = "0", summitval3 = "0", summitval4 = "0", summitval5 = "0";
                                    // Looks up "Override CPU Core Voltage" at index 1 first. If
                                    // that setting exists (bstringformat4), indices 2–4 of the
                                    // same item are read. Otherwise indices 1–3 of "CPU Core
                                    // Voltage" are read instead.
                                    summitval5 = Class_MSIBIOSDataService.GetBIOSC(ref strBios, "Override CPU Core Voltage", "Overclocking", ref bstringformat4, "", "", 1);
                                    // Joining the current thread with a timeout blocks it for that
                                    // many milliseconds, which spaces out the BIOS queries: 50 ms
                                    // on this branch, 100 ms on the other.
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (bstringformat4)
                                    {
                                        summitval4 = Class_MSIBIOSDataService.GetBIOSC(ref strBios, "Override CPU Core Voltage", "Overclocking", ref bstringformat5, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        summitval2 = Class_MSIBIOSDataService.GetBIOSC(ref strBios, "Override CPU Core Voltage", "Overclocking", ref bstringformat6, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        summitval3 = Class_MSIBIOSDataService.GetBIOSC(ref strBios, "Override CPU Core Voltage", "Overclocking", ref bstringformat7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        radeonval = Class_MSIBIOSDataService.GetBIOSC(ref strBios, "CPU Core Voltage", "Overclocking", ref bstringformat, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        cribval = Class_MSIBIOSDataService.GetBIOSC(ref strBios, "CPU Core Voltage", "Overclocking", ref bstringformat2, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        summitval = Class_MSIBIOSDataService.GetBIOSC(ref strBios, "CPU Core Voltage", "Overclocking", ref bstringformat3, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }
                                    // The first value that is neither "0" nor "Auto" wins, in the
                                    // order radeonval, cribval, summitval, summitval5, summitval4,
                                    // summitval2, summitval3. Variables that were not queried keep
                                    // "0" and so never win. The chosen value is multiplied by 10.
                                    // When nothing qualifies, m_Vol1 becomes 0.
                                    if (bstringformat || bstringformat2 || bstringformat3 || bstringformat4 || bstringformat5 || bstringformat6 || bstringformat7)
                                    {
                                        if (!radeonval.Equals("0") && !radeonval.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(radeonval) * 10;
                                        else if (!cribval.Equals("0") && !cribval.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(cribval) * 10;
                                        else if (!summitval.Equals("0") && !summitval.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(summitval) * 10;
                                        else if (!summitval5.Equals("0") && !summitval5.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(summitval5) * 10;
                                        else if (!summitval4.Equals("0") && !summitval4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(summitval4) * 10;
                                        else if (!summitval2.Equals("0") && !summitval2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(summitval2) * 10;
                                        else if (!summitval3.Equals("0") && !summitval3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(summitval3) * 10;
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
                            // A BIOS value one tenth of a table value is scaled again. For
                            // example, 12000 is not in Vol1, but 120000 is (raw byte 0x38), so
                            // pos1 then finds it. If neither is found, pos1 stays -1.
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0x00 on the VOL1 device tells fixed from Auto.
                            // SetVCore sets it for positions above 0 and clears it for position 0,
                            // so the two methods must keep agreeing on that bit.
                            vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            if ((vol = (byte)(vol & 0x20)) >> 5 == 1)
                            {
                                vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                // Reverse lookup from the raw byte to a position. A byte not in
                                // Vol1ToSMBVal leaves pos1 at -1 and m_Vol1 at its previous value.
                                pos1 = vt.Vol1ToSMBVal.IndexOf(vol);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                m_Vol1 = -1;
                                // Auto maps to index 0, because buildVolTable1 puts -1 first.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    fVol = m_Vol1;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting) != "")
                    {
                        // Same scheme as the core voltage, on the same device address (0x40) but
                        // with mode register 0x20 and VOL2_PORT. When bit 5 is clear, pos1 stays
                        // 0, which is Vol2's Auto entry.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                        if ((vol = (byte)(vol & 0x20)) >> 5 == 1)
                        {
                            vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(vol);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    fVol = m_Vol2;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Frequency:
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vdd_Setting:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_Vdd_Setting) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Raw 128 has no entry in the Vol3 tables. It is read as 0, the start of
                        // the second segment: 105000, or 90000 for the alternate CPU names.
                        if (vol == 128)
                            vol = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fVol = m_Vol3;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Raw 0 has no entry in the Vol4 table, which starts at 1 and 0x80. It is
                        // read as 128, the 121000 entry that getVolDefault also uses.
                        if (vol == 0)
                            vol = 128;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fVol = m_Vol4;
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Raw 128 is read as 0, which is the 120000 entry in the Vol5 table.
                        if (vol == 128)
                            vol = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fVol = m_Vol5;
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_DRAM_Freq) != "")
                    {
                        // hw_getVRAM's result is used directly as an index into Vol6, not looked
                        // up in a raw-byte list. For example, 200 gives 150000, and out-of-range
                        // values keep the old m_Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fVol = m_Vol6;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // Raw 128 is absent from DDRRefToSMBVal. It is read as 0, which is the
                        // 250000 entry.
                        if (vol == 128)
                            vol = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol1;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // Raw 0 is read as 128, the midpoint entry of DDRRef2. setVol writes table
                        // byte 0x80 as 0, so a written value reads back to the same position.
                        if (vol == 0)
                            vol = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol2;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Ref:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_Ref) != "")
                    {
                        // Channel B uses its own registers but shares the DDRRef2 table and the
                        // 0-to-128 mapping with channel A.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (vol == 0)
                            vol = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol3;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_Ref:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_C1_Ref) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // On this device, raw 64 is treated as 0 before the DDRRef lookup.
                        if (vol == 64)
                            vol = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol4;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_Ref:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_C2_Ref) != "")
                    {
                    }
                    // No hardware is read for this code, so the cached m_RefVol5 is returned as
                    // is.
                    fVol = m_RefVol5;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (vol == 64)
                            vol = 0;
                        // This setting is looked up in the DDRRef table, with the same 64-to-0
                        // mapping as the case above.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol6;
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_VOLTAGE:
                    if (bHWAction && SystemInfor((int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_VOLTAGE) != "")
                    {
                        // Sensor 139 is stored raw. Multiplying by 100 and dividing by 100000 at
                        // the end gives raw/1000, so 1200 is returned as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    fVol = m_HWVol1 * 100f;
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_NB_VOLTAGE:
                    if (bHWAction && SystemInfor((int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_NB_VOLTAGE) != "")
                    {
                        // Reads sensor 141 up to 7 times while the doubled reading is 0 or below.
                        // The last reading is kept even if it never turns positive. SystemInfor
                        // and OC_HW_Item label this code as DRAM voltage. For example, a raw 600
                        // becomes 1200 and is returned as 1.2.
                        int cnt = 0;
                        do
                        {
                            m_HWVol2 = (Single)Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol2 <= 0);
                    }
                    fVol = m_HWVol2 * 100f;
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_DRAM_VOLTAGE:
                    if (bHWAction && SystemInfor((int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_DRAM_VOLTAGE) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            // Sensor 140 is read undoubled here, and this code is labelled as the
                            // CPU NB/SoC voltage, whatever the enum name says.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol3 <= 0);
                    }
                    fVol = m_HWVol3 * 100f;
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_SOC_VOLTAGE:
                    if (bHWAction && SystemInfor((int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_SOC_VOLTAGE) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol4 <= 0);
                    }
                    fVol = m_HWVol4 * 100f;
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_VOLTAGE:
                    if (bHWAction && SystemInfor((int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_VOLTAGE) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            // Reads the same sensor 140 as the case above, but doubled, with the
                            // same 7-read retry.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2f;
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol5 <= 0);
                    }
                    fVol = m_HWVol5 * 100f;
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_TI_VOLTAGE:
                    if (bHWAction && SystemInfor((int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_TI_VOLTAGE) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            // This case and the next both read sensor 134, so they return the same
                            // value on any given refresh.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol6 <= 0);
                    }
                    fVol = m_HWVol6 * 100f;
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHB_VOLTAGE:
                    if (bHWAction && SystemInfor((int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHB_VOLTAGE) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol7 <= 0);

                    }
                    fVol = m_HWVol7 * 100f;
                    break;
            }

            // Undoes the 100000 scaling for every case. Cases that set nothing return 0.
            return fVol / 100000.0f;
        }

        // Set default Item setting
        public override double getVolDefault(int Vol)
        {
            // Returns the default position as a double. The result is -1 when the code has no case
            // or the value is not in the table.
            double pos = -1;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.Vol_CPU_Ratio_Setting:
                    // The default multiplier is wherever the CPU's default ratio sits in the
                    // multiplier table, or -1 if that ratio is absent.
                    pos = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Core_Setting:
                    // Auto, the -1 entry at index 0, is the default for both the core and SoC
                    // voltages.
                    pos = vt.Vol1.IndexOf(-1);
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting:
                    pos = vt.Vol2.IndexOf(-1);
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vdd_Setting:
                    // Raw 0 is 105000 in the default Vol3 table, and 90000 for the alternate CPU
                    // names.
                    pos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting:
                    // 121000 is the entry for raw 0x80, the value getVol substitutes when it reads
                    // raw 0.
                    pos = vt.Vol4.IndexOf(121000);
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq:
                    // Index 200 of Vol6 holds exactly 150000.
                    pos = vt.Vol6.IndexOf(150000);
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting:
                    // Raw 0 in DDRRef is 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting:
                    // DDRRef2 contains 60500 only when its midpoint equals 60500, that is, when
                    // the DRAM voltage read during the build was 121000. With any other DRAM
                    // voltage this returns -1.
                    pos = vt.DDRRef2.IndexOf(60500);
                    break;
                case (int)VOLTAGE_TYPE.Vol_Ref:
                    pos = vt.DDRRef2.IndexOf(60500);
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_Ref:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_Ref:
                    pos = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return pos;
        }

        // Voltage Warring Setting value control -2014/07/29
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the table for that code, or the indexer throws. Each
            // case compares the table value at pos with its VOLTAGE_THRESHOLD upper bound.
            bool isWarning = false;
            switch (Vtype)
            {
                case (int)VOLTAGE_TYPE.Vol_CPU_BCLK_Setting:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Core_Setting:
                    // For example, index 45 holds 145000 (raw 0x10), which reaches Vol1_Upper and
                    // warns. The Auto entry, -1, never warns.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting:
                    // Vol2 tops out at 130000, far below 999999, so this comparison does not trip
                    // for any Vol2 entry.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vdd_Setting:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting:
                    // Vol5 and Vol6 warn only strictly above their bound, while most other cases
                    // use at-or-above.
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting:
                    // Both DDRRef2 users warn from 60500 up, which with a 121000 DRAM voltage
                    // covers the midpoint and everything above it.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Ref:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_Ref:
                    // These two reference codes also use a strict comparison against RefVol_Upper.
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_Ref:
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isWarning = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt:
                    // This code never warns.
                    isWarning = false;
                    break;
                default:
                    break;
            }
            return isWarning;
        }

        // Get Warring Level on the bar -2014/07/29
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets the index range that callers treat as the warning band on a slider. Codes
            // without a case leave minIndex and maxIndex as the caller passed them.
            switch (Vtype)
            {
                case (int)VOLTAGE_TYPE.Vol_CPU_BCLK_Setting:

                    // Looks up 100 and 110 in the FSB table. A missing lower value falls back to
                    // index 0, and a missing upper value to the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Core_Setting:
                    bool re = true;
                    // Sorts the table by GetVoltageDiscount against the threshold and takes the
                    // first entry. OrderBy is stable, so ties keep the earlier table entry, and
                    // First throws if the table is empty. The entry is then located again by value
                    // to get its index.
                    int nUpper = (Int32)(vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First());
                    if (vt.Vol1.IndexOf(nUpper) > -1)
                        maxIndex = vt.Vol1.IndexOf(nUpper);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting:
                    re = false;
                    // The SoC voltage gets a zero-width band at index 0.
                    maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vdd_Setting:
                    re = true;
                    int nUpper2 = (Int32)(vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());
                    if (vt.Vol3.IndexOf(nUpper2) > -1)
                        maxIndex = vt.Vol3.IndexOf(nUpper2);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting:
                    re = true;
                    int nUpper3 = (Int32)(vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());
                    if (vt.Vol4.IndexOf(nUpper3) > -1)
                        maxIndex = vt.Vol4.IndexOf(nUpper3);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting:
                    re = true;
                    // DRAM voltage (Vol5) is the only table besides Vol6 whose lower bound also
                    // comes from a threshold: 81000 here, and 180700 above.
                    int nUpper4 = (Int32)(vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());
                    if (vt.Vol5.IndexOf(nUpper4) > -1)
                        maxIndex = vt.Vol5.IndexOf(nUpper4);
                    else
                        maxIndex = 0;
                    re = true;
                    int nLower4 = (Int32)(vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First());
                    if (vt.Vol5.IndexOf(nLower4) > -1)
                        minIndex = vt.Vol5.IndexOf(nLower4);
                    else
                        minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq:
                    re = true;
                    // Vol6 uses 247100 and 110800 for the upper and lower edges. Both are found
                    // the same way, by the first entry after ordering.
                    int nUpper5 = (Int32)(vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());
                    if (vt.Vol6.IndexOf(nUpper5) > -1)
                        maxIndex = vt.Vol6.IndexOf(nUpper5);
                    else
                        maxIndex = 0;
                    re = true;
                    int nLower5 = (Int32)(vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First());
                    if (vt.Vol6.IndexOf(nLower5) > -1)
                        minIndex = vt.Vol6.IndexOf(nLower5);
                    else
                        minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting:
                    re = true;
                    int ref_upper = (Int32)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                    if (vt.DDRRef.IndexOf(ref_upper) > -1)
                        maxIndex = vt.DDRRef.IndexOf(ref_upper);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting:
                    re = true;
                    int ref_upper2 = (Int32)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());
                    if (vt.DDRRef2.IndexOf(ref_upper2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(ref_upper2);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_Ref:
                    re = true;
                    int ref_upper3 = (Int32)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First());
                    if (vt.DDRRef2.IndexOf(ref_upper3) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(ref_upper3);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_Ref:
                    re = true;
                    int ref_upper4 = (Int32)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                    if (vt.DDRRef.IndexOf(ref_upper4) > -1)
                        maxIndex = vt.DDRRef.IndexOf(ref_upper4);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_Ref:
                    re = true;
                    // The literal 280000 equals RefVol_Upper.
                    int ref_upper7 = (Int32)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(280000, p)).First());
                    if (vt.DDRRef5.IndexOf(ref_upper7) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(ref_upper7);
                    else
                        maxIndex = 0;
                    re = false;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }
        #region // build Table
        /// <summary>
        /// CPU core table. The Auto entry comes first, then raw bytes 0x68 down to 0 in steps of 2,
        /// mapped linearly from 90000 to 155000: 1250 per step, 54 entries in all. For example, raw
        /// 0x38 gives 90000 + 48*65000/104 = 120000. The raw bytes fall as the voltage rises.
        /// </summary>
        private void buildVolTable1()
        {
            // CPU Core
            long max = 0x68;
            long min = 0x00;
            long maxvol = 90000;
            long minvol = 155000;

            vt.Vol1.Add(-1);
            // 0xFF pairs with Auto in the raw list. SetVCore does not write it, and writes 0x58
            // for position 0.
            vt.Vol1ToSMBVal.Add(0xFF);

            for (int i = (int)max; i >= (int)min; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // The numerator and denominator are both negative or zero, and Math.Abs makes the
                // step positive. Even offsets divide exactly, so there is no truncation.
                vt.Vol1.Add(maxvol + Math.Abs((i - max) * (minvol - maxvol) / (min - max)));
            }
        }
        /// <summary>
        /// CPU SoC table. Auto comes first, then raw 0x68 down to 0x28 in steps of 2, giving 90000
        /// to 130000 in 1250 steps: 33 voltage entries.
        /// </summary>
        private void buildVolTable2()
        {
            //CPU SoC
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + Math.Abs((i - 0x68) * 40000 / -64));
            }
        }
        /// <summary>
        /// VDDP table in two segments with a gap at raw 0x80. The default names map 0x94 down to
        /// 0x81 onto 85000–104000 and 0 to 0x2D onto 105000–150000, in steps of 1000. Two alternate
        /// CPU name substrings use 0x85 down to 0x81 (85000–89000) and 0 to 60 (90000–150000).
        /// </summary>
        private void buildVolTable3()
        {
            //CPU VDDP
            long max = 0x94;
            long mid = 0x81;
            long max2 = 85000;
            long min2 = 104000;
            long max3 = 0x00;
            long mid3 = 0x2d;
            long max4 = 105000;
            long min4 = 150000;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                max = 0x85;
                mid = 0x81;
                max2 = 85000;
                min2 = 89000;
                max3 = 0x00;
                mid3 = 60;
                max4 = 90000;
                min4 = 150000;
            }
            // The first segment counts the raw byte down, so values still rise along the list.
            for (int i = (int)max; i >= mid; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(max2 + Math.Abs((i - max) * (min2 - max2) / (mid - max)));
            }
            for (int i = (int)max3; i <= mid3; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(max4 + Math.Abs((i - max3) * (min4 - max4) / (mid3 - max3)));
            }
        }
        /// <summary>
        /// Set under the lock by whichever of buildTable(9) or buildRefVolTable2 runs first, so the
        /// Vol4 lists are built once even when both run in parallel.
        /// </summary>
        private bool bBuildVol4 = false;
        private Object thisLock = new Object();
        private void buildVolTable4()
        {
            //DRAM_VDD
            int i;
            bool bFlag = false;
            try
            {
                // Monitor.Enter with the ref flag sets bFlag only once the lock is held, so the
                // finally block releases only a lock that was taken. A caller that waits here sees
                // the complete table when it gets in.
                Monitor.Enter(thisLock, ref bFlag);
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    // Raw 0x29 down to 1 maps onto 80000–120000 in steps of 1000.
                    for (i = 0x29; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(80000 + Math.Abs((i - 0x29) * 40000 / (-40)));
                    }
                    // Raw 0x80 to 0xCF maps onto 121000–200000 in steps of 1000. Raw 0 is absent,
                    // which is why getVol reads it as 128.
                    for (i = 0x80; i <= 0xcf; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(121000 + Math.Abs((i - 0x80) * 79000 / 79));
                    }
                }
            }
            finally
            {
                if (bFlag) Monitor.Exit(thisLock);
            }
        }
        /// <summary>
        /// Raw 0x9F down to 0x81 maps onto 78600–118600 in truncated steps of 40000/30. For
        /// example, 0x9E gives 79933.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x80 + 0x1F; i >= 0x80 + 1; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs((i - (0x80 + 0x1F)) * 40000 / -30));
            }
            // Raw 0 to 0x7F maps onto 120000–289300 by i*169300/127, truncated. Raw 0x80 is
            // absent, so getVol reads 128 as 0.
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + Math.Abs(i * 169300 / 127));
            }
        }
        private void buildVolTable6()
        {
            // 508 entries with no raw-byte list; the index itself is the hardware value. Index 0
            // gives 16666, index 200 gives exactly 150000, and index 507 gives 354666.
            for (int i = 0; i < 0x1FC; i++)
            {
                long vol = ((i - 0xC8) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(vol);
            }
        }
        private void buildTable(int Vol)
        {
            // Most cases build their table only when SystemInfor has a label for the matching
            // code. SystemInfor returns "" for Vol_DRAM_Freq_Setting, Vol_DRAM_Freq and
            // Vol_C2_Ref, so codes 10, 11 and 21 add nothing, and code 8 depends on the CPU name.
            switch (Vol)
            {
                case 0:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4:
                    // The CPU ratio table is built with a flag that compares the upper-cased board
                    // string sMB with a fixed literal.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_CPU_BCLK_VENDOR).ToUpper() == "Z68"));
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_Core_Setting) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_Vdd_Setting) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_DRAM_Freq) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_Ref) != "")
                        buildRefVolTable3();
                    break;
                case 21:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_C2_Ref) != "")
                        buildRefVolTable5();
                    break;
                // Adds 50 strings, "100 rpm" to "5000 rpm" in steps of 100.
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_EX_Threshold:
                    int i = 1;
                    for (; i <= 50; i++)
                    {
                        string s = String.Concat((i * 100), " rpm"); ;
                        csFanThreshold.Add(s);
                    }
                    break;
                // Both labels add the same four strings. A second call appends them again, because
                // csFanCtl is not cleared here.
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_CPU_Control:
                case 60:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Raw 0xFE down to 0x81 maps onto 124000–249000, and raw 0 to 0x7F onto 250000–377000,
        /// both in steps of 1000. Raw 0x80 is absent, which is why getVol reads 128 as 0.
        /// </summary>
        private void buildRefVolTable()
        {
            //C1_TRFC
            for (int i = 0xFE; i >= 0x80 + 1; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xFE) * 125000 / -125));
            }
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 0x7F));
            }
        }
        /// <summary>
        /// Builds a table whose midpoint is half the current DRAM voltage. Positions 1 to mp1 rise
        /// from 12000 to the midpoint minus 500, and raw 0x80 up to mp2 rises from the midpoint to
        /// 123500, all in steps of 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // Makes sure Vol4 exists, since this build can run before buildTable(9) in the
            // parallel loop. The lock in buildVolTable4 makes the call harmless if the table is
            // already built.
            buildVolTable4();
            // Reads the live DRAM voltage position. pos comes back -1 when the raw byte is not in
            // Vol4ToSMBVal, and the midpoint then falls back to 60000.
            getVol((int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting, ref pos, true);
            long vol = pos >= 0 ? vt.Vol4[pos] / 2 : 60000;
            long minvol = 1;
            long maxvol = vol - 500;
            long minvolVal = 0x80;
            long maxvolVal = vol;
            // Cleared so that a rebuild replaces the lists instead of appending a second copy.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // For example, a DRAM voltage of 121000 gives vol 60500 and maxvol 60000, so mp1 =
            // 48000/500 + 1 = 97. Positions 97 down to 1 then give 12000 up to 60000.
            int mp1 = (int)((maxvol - 12000) / 500) + 1;
            for (int i = mp1; i >= minvol; i--)
            {
                // Raw values are capped at 127. This only matters when mp1 exceeds 127, which
                // happens once the midpoint passes 75500.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - mp1) * (maxvol - 12000) / (minvol - mp1)));
            }
            // With the midpoint at 60500, mp2 = 63000/500 + 128 = 254. Raw 128 to 254 then give
            // 60500 to 123500.
            int mp2 = (int)((123500 - maxvolVal) / 500) + (int)minvolVal;
            for (int i = (int)minvolVal; i <= mp2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(maxvolVal + Math.Abs((i - minvolVal) * (123500 - maxvolVal) / (mp2 - minvolVal)));
            }
        }
        /// <summary>
        /// Fills the DDRRef3 lists. Raw 96 down to 1 maps onto 12000–59500, and raw 0x80 to 0xFF
        /// onto 60000–123500, both in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            //REF_VREF
            for (int i = 96; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }
            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }
        private void buildRefVolTable5()
        {
        }

        #endregion

        #region // Write
        /// <summary>
        /// pos indexes Vol1 and Vol1ToSMBVal. The sequence is: write 0x5A to register 0x53, then
        /// read, modify and write bit 5 of register 0x00, then write the raw byte to VOL1_PORT,
        /// then write 0xFF to 0x53. getVol decides Auto or fixed from bit 5, so the bit and the
        /// port byte must be written together.
        /// </summary>
        public void SetVCore(int pos)
        {
            //Unlock
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);
            byte vol = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            // Positions above 0 mark a fixed voltage, and 0, the Auto entry, clears the bit. A
            // negative pos also clears it, and then the table indexer below throws.
            if (pos > 0)
                vol |= 0x20;
            else
                vol &= 0xDF;
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, vol);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT,
                pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }
        /// <summary>
        /// Same sequence as SetVCore on the same device, with mode register 0x20 and VOL2_PORT,
        /// which are the registers getVol reads for the SoC voltage.
        /// </summary>
        public void SetNBVol(int pos)
        {
            //Unlock
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);
            byte vol = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                vol |= 0x20;
            else
                vol &= 0xDF;
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, vol);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT,
                pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// pos is an index into the table for the code, and each case writes only when SystemInfor
        /// has a label for it. Unhandled codes and the DRAM frequency codes write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.Vol_CPU_Core_Setting:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_Core_Setting) != "")
                    {
                        SetVCore(pos);
                        // Records that the core voltage was set here. From then on, including in
                        // later runs, getVol reads the VOL1 registers instead of the BIOS values.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting) != "")
                    {
                        SetNBVol(pos);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vdd_Setting:
                    // Raw bytes are written as stored. The 128-to-0 and 0-to-128 substitutions
                    // exist only on the read side in getVol.
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_Vdd_Setting) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq:
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting:
                    // The same hw_setOutputGPIO call comes first in all three reference-voltage
                    // cases, and it runs even when SystemInfor gives no label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                            vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                            vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol_Ref:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_Ref) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                            vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_Ref:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_C1_Ref) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_Ref:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt:
                    if (SystemInfor((int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }
        #endregion
        // Get motherboard informations
        public override String SystemInfor(int info, int index = 0)
        {
            // An empty string means "not present on this board". getTemp, getVol, setVol and
            // buildTable all test for it, so changing a label to or from "" turns an item's
            // hardware access on or off.
            string s = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_NAME_SETTING:
                    s = "AMD";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_BCLK_VENDOR:
                    s = sMB;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_GPUBOOST2_TEMP_SENSOR:
                    s = "AMD";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_GPUBOOST2_DEFAULT_TCONTROL:
                    s = sMB;
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MB2_CHIP_NAME:
                    s = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MB2_CHIP_ID:
                    s = GetSuperIO();
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Ratio_Setting:
                    // The CPU ratio item exists only when the OS string names one of the two
                    // listed 64-bit versions. It is also dropped for one CPU name and for boards
                    // whose sMB contains a given substring.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        s = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MODEL_NAME:
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MODEL_FULL_NAME:
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_OC_BUTTON_CONTROL_ENABLE:
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_VID:
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CHIP_VENDOR:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Core_Setting:
                    s = "CPU Core voltage";
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting:
                    s = "CPU NB/Soc voltage";
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vdd_Setting:
                    // The VDDP item exists only for three CPU name substrings. This same test
                    // decides whether buildTable(8) builds the Vol3 table.
                    s = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting:
                    s = "DRAM voltage";
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting:
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq:
                    break;
                // The literal code 16 has no table in buildTable and is used only as a label here.
                case 16:
                    s = "DDR VREF";
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting:
                    s = "DRAM VPP voltage";
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting:
                    s = "DRAM CH__A VREF (V)";
                    break;
                case (int)VOLTAGE_TYPE.Vol_Ref:
                    s = "DRAM CH__B VREF (V)";
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_Ref:
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_Ref:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_VOLTAGE:
                    break;
                // Despite the enum names, the CPU_NB code is labelled DRAM voltage and the DRAM
                // code is labelled NB/SoC voltage, matching the sensors that getVol reads for
                // them.
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_NB_VOLTAGE:
                    s = "DRAM voltage";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_DRAM_VOLTAGE:
                    s = "CPU NB/Soc voltage";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_SOC_VOLTAGE:
                    s = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_VOLTAGE:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_TI_VOLTAGE:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHB_VOLTAGE:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_EX_Threshold:
                    s = "";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_CPU_Control:
                    s = "CPU fan 1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_PUMP_Control:
                    s = "PUMP fan 1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS1_Control:
                    s = "SYS fan 1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS2_Control:
                    s = "SYS fan 2";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS3_Control:
                    s = "SYS fan 3";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS4_Control:
                    s = "SYS fan 4";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_ADDPWM_Control:
                    break;
                // Literal codes 70, 76 and 109 report "1", a bare present flag rather than a
                // label.
                case 70:
                    s = "1";
                    break;
                case 76:
                    s = "1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_AIO_PUMP:
                    // The AIO pump temperature is hidden on boards whose sMB contains one
                    // substring and on one CPU family.
                    s = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_CPU_HW:
                    s = "CPU";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_CPU_HW_SSTBN:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_SYSTEM:
                    s = "System";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_MOTHERBOARD:
                    s = "MOS";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_PCH:
                    s = "PCH";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_PCH_SST:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_PCH_DTS:
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_PLUG_IN_INDUSTRY_MODE_VENDOR:
                    s = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_1MS_1CH_TUNING:
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_LAN_CORE_CHIP_VENDOR:
                    s = "Realtek";
                    break;
                case 109:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_SUPPORT_WATERCOOLING:
                    // Bit 7 of the get_NewBios value flags watercooling support. Convert.ToByte
                    // requires that value to fit in a byte.
                    byte CMOS = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    s = ((CMOS >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_APML_ENABLE:
                    byte CMOS_AIO = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 of the get_NewFlag value becomes "1" or "".
                    CMOS_AIO &= 0x40;
                    s = ((CMOS_AIO >> 6) == 1) ? "1" : "";
                    break;
            }
            return s;
        }

        // Get OC items (Pro tool)
        public override String OC_HW_Item(int info)
        {
            // Returns localized labels through FindResource, which throws if a key is missing, or
            // fixed strings for fans and two temperatures. Other codes return "". The CPU_NB and
            // DRAM codes are swapped in the same way as in SystemInfor.
            string s = "";
            switch (info)
            {
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_VOLTAGE:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_CPU_NB_VOLTAGE:
                    s = Application.Current.FindResource((string)"m_DRAM_V").ToString();     //DRAM Voltage
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_DRAM_VOLTAGE:
                    s = Application.Current.FindResource((string)"m_CPUNB_Soc").ToString();     //CPU NB Voltage
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_SOC_VOLTAGE:
                    // Uses the same three CPU name substrings as the VDDP test in SystemInfor, so
                    // the label and the item appear together.
                    s = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? Application.Current.FindResource((string)"m_CPUVDDP_V").ToString() : "";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_VOLTAGE:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHA_TI_VOLTAGE:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_CPU_DETAIL_NB_CHB_VOLTAGE:
                    break;
                case (int)VOLTAGE_TYPE.Vol_C1_tRFC_Setting:
                    s = Application.Current.FindResource((string)"m_DRAMVPP_V").ToString();
                    break;
                case (int)VOLTAGE_TYPE.Vol_C2_tRFC_Setting:
                    s = Application.Current.FindResource((string)"m_DRAM_A_VREF_V").ToString();
                    break;
                case (int)VOLTAGE_TYPE.Vol_Ref:
                    s = Application.Current.FindResource((string)"m_DRAM_B_VREF_V").ToString();     // DRAM B VREF
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_REMAINING_TIME:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEST_TIME:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_DRAM_Frequency: // DRAM Frequency
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_CPU_Control:
                    s = "CPU fan 1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_PUMP_Control:
                    s = "PUMP fan 1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS1_Control:
                    s = "SYS fan 1";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS2_Control:
                    s = "SYS fan 2";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS3_Control:
                    s = "SYS fan 3";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_FAN_SPEED_SYS4_Control:
                    s = "SYS fan 4";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_CPU_HW:
                    s = Application.Current.FindResource((string)"m_CPU").ToString();
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_CPU_HW_SSTBN:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_SYSTEM:
                    s = Application.Current.FindResource((string)"m_SYS").ToString();
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_MOTHERBOARD:
                    s = "MOS";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_PCH:
                    s = "PCH";
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_PCH_SST:
                    break;
                case (int)OC_HW_INFOR.SYSTEMINFOR_TEMPERATURE_PCH_DTS:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_Core_Setting:
                    s = Application.Current.FindResource((string)"m_CPUCore_V").ToString();   //CPU Core Voltage
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting:
                    s = Application.Current.FindResource((string)"m_CPUNB_Soc").ToString();     //CPU NB Voltage
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vdd_Setting:
                    s = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? Application.Current.FindResource((string)"m_CPUVDDP_V").ToString() : "";
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Frequency:
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vpcie_stby_Setting:
                    s = Application.Current.FindResource((string)"m_DRAM_V").ToString();     //DRAM Voltage
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq_Setting:
                    break;
                case (int)VOLTAGE_TYPE.Vol_DRAM_Freq:
                    break;
                case (int)VOLTAGE_TYPE.Vol_CPU_NBC_Setting_Low_Batt:
                    break;
                case (int)VOLTAGE_TYPE.Vol_Vcc18S_Setting:
                    break;
            }

            return s;

        }

        /// <summary>
        /// Device address and register pairs passed to ByteRead and ByteWrite. Several settings
        /// share one device: VOL1 and VOL2 at 0x40, VOL3 and VOL4 at 0x26, and REFVOL1–3 at 0x28,
        /// each with its own register. Duplicate values are legal in a C# enum, but ToString on
        /// such a value names only one member.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x40,
            VOL1_PORT = 0x13,
            VOL2_SLV = 0x40,
            VOL2_PORT = 0x32,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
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
        /// Thresholds on the same 100000 scale as the tables; the FSB entries are compared with raw
        /// FSB table values. Only the FSB pair, Vol1–Vol6 upper, Vol5 and Vol6 lower, and RefVol to
        /// RefVol3 upper are used in this class.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            RefVol2_Upper = 60500,
            RefVol2_Lower = 0,
            RefVol3_Upper = 60500,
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
        /// 18 consecutive implicit values starting at 4900000. Inserting or reordering a member
        /// shifts every later value and with it every switch case that uses them.
        /// </summary>
        public enum VOLTAGE_TYPE
        {
            Vol_CPU_Ratio_Setting = 4900000,
            Vol_CPU_Core_Setting,
            Vol_CPU_NBC_Setting,
            Vol_Vdd_Setting,
            Vol_Vpcie_stby_Setting,
            Vol_DRAM_Freq_Setting,
            Vol_DRAM_Freq,
            Vol_C1_tRFC_Setting,
            Vol_C2_tRFC_Setting,
            Vol_Ref,
            Vol_C1_Ref,
            Vol_CPU_NBC_Setting_Low_Batt,
            Vol_C2_Ref,
            Vol_CPU_BCLK_Setting,
            Vol_CPU_NBC_Frequency,
            Vol_Vcc18S_Setting,
            Vol_iGPU_Frequency,
            Vol_CPU_Frequency
        }
        /// <summary>
        /// 26 consecutive implicit values, 4800000 to 4800025, so they stay below VOLTAGE_TYPE and
        /// the two enums never collide in the switches they share. Inserting a member shifts every
        /// later value.
        /// </summary>
        public enum OC_HW_INFOR
        {
            SYSTEMINFOR_CPU_DETAIL_NB_CHB_VOLTAGE = 4800000,
            SYSTEMINFOR_FAN_SPEED_EX_Threshold,
            SYSTEMINFOR_FAN_SPEED_CPU_Control,
            SYSTEMINFOR_CPU_DETAIL_CPU_VOLTAGE,
            SYSTEMINFOR_CPU_DETAIL_CPU_NB_VOLTAGE,
            SYSTEMINFOR_CPU_DETAIL_DRAM_VOLTAGE,
            SYSTEMINFOR_CPU_DETAIL_SOC_VOLTAGE,
            SYSTEMINFOR_CPU_DETAIL_NB_CHA_VOLTAGE,
            SYSTEMINFOR_CPU_DETAIL_NB_CHA_TI_VOLTAGE,
            SYSTEMINFOR_FAN_SPEED_PUMP_Control,
            SYSTEMINFOR_FAN_SPEED_SYS1_Control,
            SYSTEMINFOR_FAN_SPEED_SYS2_Control,
            SYSTEMINFOR_FAN_SPEED_SYS3_Control,
            SYSTEMINFOR_FAN_SPEED_SYS4_Control,
            SYSTEMINFOR_ADDPWM_Control,
            SYSTEMINFOR_TEMPERATURE_AIO_PUMP,
            SYSTEMINFOR_TEMPERATURE_CPU_HW,
            SYSTEMINFOR_TEMPERATURE_CPU_HW_SSTBN,
            SYSTEMINFOR_TEMPERATURE_SYSTEM,
            SYSTEMINFOR_TEMPERATURE_MOTHERBOARD,
            SYSTEMINFOR_TEMPERATURE_PCH,
            SYSTEMINFOR_TEMPERATURE_PCH_SST,
            SYSTEMINFOR_TEMPERATURE_PCH_DTS,
            SYSTEMINFOR_REMAINING_TIME,
            SYSTEMINFOR_TEST_TIME,
            SYSTEMINFOR_DRAM_Frequency
        }
    }
}
