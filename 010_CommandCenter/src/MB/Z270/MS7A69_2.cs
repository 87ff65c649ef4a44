/*
 * Drives one mainboard model's tuning items. It builds lookup tables that pair register codes with
 * scaled voltage values, reads each item's current setting from the SMBus, the BIOS data service,
 * an INI file or the hardware monitor, and writes new settings back. The constructor fills the
 * shared vt tables through buildTable. getVol turns a hardware reading into a table position and a
 * float (the table value divided by 100000), and setVol turns a position back into a write.
 * getVolDefault, IsWarningLevel and getWarningLevel answer in the same positions. SystemInfor acts
 * as a switch: an empty label makes buildTable, getVol and setVol skip that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter;
using CommandCenter.Class;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Board-specific Mainboard subclass. Every list it touches lives in the inherited vt object,
    /// and every item is addressed by a SYSTEMINFOR value cast to int.
    /// </summary>
    class MS7A69_2 : Mainboard
    {
        /// <summary>
        /// Sets up the INI reader, builds the lookup tables, then assigns the fan constants.
        /// getVol, setVol and the warning methods index into the tables, so the build has to finish
        /// first; Parallel.For returns only after all iterations are done.
        /// </summary>
        public MS7A69_2()
        {



            // The path lies under MOTHERBOARD_VARIABLE.strWindir. Its VOL section holds the Ring
            // value and the CPU and GPU flags; setVol writes the flags as "on", and getVol reads
            // them to decide whether to ask the BIOS data service.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Calls buildTable for every integer from 0 up to, but not including, the value of
            // SYSTEMINFOR.VOL_Offset6, so that value itself is not built here. Iterations run
            // concurrently in no fixed order, so the order in which tables fill varies between
            // runs.
            Parallel.For(0, (int)SYSTEMINFOR.VOL_Offset6, i =>
             {
                 // Each item writes one log line with its enum name. The lines come from parallel
                 // iterations, so their order in the log is not fixed.
                 Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                 buildTable(i);
             });


            // Settings for three system fans. Fields that share a number belong to the same fan:
            // register value, bank, speed value and defaults.
            nSysFan1 = 0xC8;
            nSysFan2 = 0xC4;
            nSysFan3 = 0xC6;

            nSysFan1_Bank = 9;
            nSysFan2_Bank = 3;
            nSysFan3_Bank = 8;

            nSysFan1_Speed = 21;
            nSysFan2_Speed = 17;
            nSysFan3_Speed = 19;

            // Default values for the same three fans, paired by number with the fields above.
            nDefaultSysFan_1 = 0x24;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFan_3 = 0x1B;

            nDefaultSysFanSpeed_1 = 67;
            nDefaultSysFanSpeed_2 = 65;
            nDefaultSysFanSpeed_3 = 66;
        }
        /// <summary>
        /// Bus addresses for ByteRead and ByteWrite. Each _SLV value is passed as the first
        /// argument and the matching _PORT value as the second. C# allows duplicate enum values, so
        /// several members share a number; for example, VOL2 and VOL3 use the same slave with
        /// different ports.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {

            //Clock Genator
            CLOCK_GEN = 0xD2,

            //Address for Voltage
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xff,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,

            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,

            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,

            //Address for DDR Ref. Voltage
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

            //HW Monitor's Address.
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        /// <summary>
        /// Limits in the same units as the vt tables, so dividing by 100000 gives the float that
        /// getVol returns; Vol1_Upper 136000 matches 1.36. IsWarningLevel compares entries with the
        /// _Upper members, and only the FSB pair also uses _Lower. getWarningLevel repeats the
        /// upper numbers as literals, so both places must change together.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared directly with vt.FSB entries. A base clock outside 97..103 is flagged.
            /// </summary>
            FSB_Upper = 103,//103 
            FSB_Lower = 97,//97

            Vol1_Upper = 136000,//136.000
            Vol1_Lower = 000000,

            Vol2_Upper = 121000,//121.000
            Vol2_Lower = 000000,

            Vol3_Upper = 116000, //116.000
            Vol3_Lower = 000000,//0

            Vol4_Upper = 131000, //131.000
            Vol4_Lower = 000000,//0

            Vol5_Upper = 131000,// 131.000
            Vol5_Lower = 000000,

            Vol6_Upper = 141000,//141.000
            Vol6_Lower = 000000,//0

            RefVol_Upper = 281000,//281.000
            RefVol_Lower = 000000,//0

            RefVol2_Upper = 81000,//81.000
            RefVol2_Lower = 000000,//0

            RefVol3_Upper = 81000, //81.000
            RefVol3_Lower = 000000,//0

            RefVol4_Upper = 131000,//131.000
            RefVol4_Lower = 000000,//0

            
            RefVol5_Upper = 136000,//136.000
            RefVol5_Lower = 000000,

            RefVol6_Upper = 131000,//131.000
            RefVol6_Lower = 000000,//0

            RefVol7_Upper = 121000,//121.000
            RefVol7_Lower = 000000,//0

            RefVol8_Upper = 131000,//131.000
            RefVol8_Lower = 000000,//0

            RefVol9_Upper = 116000,//116.000
            RefVol9_Lower = 000000,//0

            RefVol10_Upper = 350000,
            RefVol10_Lower = 000000,

            /// <summary>
            /// Offset limits refer to the offset tables, whose entries step by 100 from 0. That
            /// puts 5000 at index 50, 10000 at 100 and 20000 at 200.
            /// </summary>
            VolOffset1_Upper = 5000,//+5000
            VolOffset1_Lower = 000,//0

            VolOffset2_Upper = 5000,//+5000
            VolOffset2_Lower = 000,//0

            VolOffset3_Upper = 10000,//+10000
            VolOffset3_Lower = 000,//0

            VolOffset4_Upper = 20000,//+20000
            VolOffset4_Lower = 000,//0

            VolOffset5_Upper = 20000,//+20000
            VolOffset5_Lower = 000,//0

            VolOffset6_Upper = 20000,//+20000
            VolOffset6_Lower = 000,//0
        }

        

        /// <summary>
        /// Reads one item's current setting and returns it as a float. It touches hardware only
        /// when bHWAction is true and SystemInfor gives a non-empty label. In that case it stores
        /// the result in the matching m_ field and sets pos1 to the table index. Otherwise it
        /// returns the last stored m_ value, so the first call for an item must pass bHWAction true
        /// to get a real reading.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol = 000000;
            byte _vol = 0;
            int _iVol = 0;
            List<string> _bVol = new List<string>();
            string vol_val = "";
            bool bReadSuccess = false;

            // pos1 is 0, not -1, whenever no hardware read happens. Callers cannot tell a skipped
            // read from position 0 by pos1 alone.
            pos1 = 0;
            switch (Vol)
            {
                //Ring ratio
                case (int)SYSTEMINFOR.RING_RATIO:
                    //get Ring ratio 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        // A non-blank INI Ring value takes priority over the BIOS data service and
                        // is parsed with Convert.ToInt16.
                        vol_val = read_INI.IniReadValue("VOL", "Ring");

                        if (string.IsNullOrWhiteSpace(vol_val))
                        {
                            // With no INI value, the ratio comes from the BIOS data service. A
                            // failed read or a parse exception leaves vol at -1.
                            vol_val = Class_MSIBIOSDataService.GetBIOS(ref _bVol, "Ring Ratio", ref bReadSuccess);
                            if (bReadSuccess)
                            {
                                try
                                {
                                    vol = Class_LogMessage.StringToInt(vol_val);
                                }
                                catch (Exception)
                                {
                                    vol = -1;
                                }

                            }
                            else
                                vol = -1;
                        }
                        else
                            vol = Convert.ToInt16(vol_val);

                        // pos1 becomes the ratio's position in vt.RingRatio, or -1 when the ratio
                        // is not listed.
                        pos1 = vt.RingRatio.IndexOf(vol);
                    }
                    // For this item vol holds a position rather than a voltage. The float returned
                    // is pos1 divided by 100000, so pos1 carries the usable result.
                    vol = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL1_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1_Value) != "")
                     {
                         
                         // When the INI CPU flag is "on", the BIOS value is skipped and
                         // getVCoreOffset supplies the reading. setVol sets this flag after
                         // writing a core voltage.
                         if(!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                              //CPU Core offset ratio
                              vol_val = Class_MSIBIOSDataService.GetBIOS(ref _bVol, "CPU Core Voltage", ref bReadSuccess);

                              //Skip the HB Table
                              if (!bReadSuccess)
                                 vol_val = Class_MSIBIOSDataService.GetBIOSC(ref _bVol, "CPU Core Voltage ", "Overclocking", ref bReadSuccess);

                              // A successful read from either BIOS lookup is parsed. The second
                              // lookup passes the name with a trailing space and the Overclocking
                              // section.
                              if (bReadSuccess)
                              {
                                 try
                                 {
                                       _iVol = (int)Class_LogMessage.StringToInt(vol_val);

                                       // A positive BIOS number is scaled by 100 into table units,
                                       // so a parsed 1200 becomes 120000 and returns as 1.2. Zero,
                                       // a negative number or a parse exception falls back to
                                       // getVCoreOffset.
                                       m_Vol1 = (_iVol > 0) ? (_iVol * 100) : getVCoreOffset();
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
                         else
                             m_Vol1 = getVCoreOffset();

                         // The reading need not be a table entry, so vt.Vol1 is ordered by
                         // GetVoltageDiscount against it and the first entry is taken. OrderBy is
                         // stable, so a tie keeps the earlier entry. First throws on an empty
                         // sequence, so vt.Vol1 must be built before this runs.
                         pos1 = vt.Vol1.IndexOf(
                             vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()
                             );

                         // The stored value is replaced by the chosen table entry, so later calls
                         // without bHWAction return a value that exists in the table.
                         if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                             m_Vol1 = vt.Vol1[pos1];
                     }
                     vol = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOL2_Value:
                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2_Value) != "")
                     {

                         //SA voltage offset ratio
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));


                       

                         // vt.Vol2ToSMBVal holds codes 45..1 and 128..223, so register 0 has no
                         // entry and is read as 128, the first code of the upper segment. setVol
                         // does the reverse by writing 0 for 128. Example: register 0 gives index
                         // 45 and 105000, or 1.05.
                         if (_vol == 0)
                             _vol = 128;

                         // IndexOf gives -1 for a code outside the table. The range check below
                         // then keeps the previous m_Vol2, while pos1 stays -1.
                         pos1 = vt.Vol2ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];

                     }
                     vol = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.VOL3_Value:
     
                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3_Value) != "")
                     {
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                         // vt.Vol3ToSMBVal holds 163..129 and 0..105, so 128 has no entry and is
                         // read as 0: index 35, value 95000.
                         if (_vol == 128)
                             _vol = 0;

                         pos1 = vt.Vol3ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];

                     }
                     vol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                   
                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4_Value) != "")
                     {
                         // Same pattern as Vol3, using vt.Vol4: codes 168..129, then 0..100, with
                         // values from 60000 up to 200000 in steps of 1000.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                         if (_vol == 128)
                             _vol = 0;

                         pos1 = vt.Vol4ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                             m_Vol4 = vt.Vol4[pos1];

                     }
                     vol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5_Value) != "")
                     {
                         // Codes run 188..129, then 0..80. Code 0 lands at index 60, value 120000.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                         if (_vol == 128)
                             _vol = 0;

                         pos1 = vt.Vol5ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                             m_Vol5 = vt.Vol5[pos1];

                     }
                     vol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL6_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6_Value) != "")
                     {
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                         // Works like Vol2: codes 60..1, then 128..228. Register 0 is read as 128,
                         // which is index 60 with value 120000.
                         if (_vol == 0)
                             _vol = 128;
                         
                         pos1 = vt.Vol6ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                             m_Vol6 = vt.Vol6[pos1];

                     }
                     vol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef_Value) != "")
                     {
                         // vt.DDRRefToSMBVal holds 254..129, then 0..127, so 128 is read as 0:
                         // index 126, value 250000.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                         if (_vol == 128)
                             _vol = 0;


                         pos1 = vt.DDRRefToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                             m_RefVol1 = vt.DDRRef[pos1];

                     }
                     vol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef2_Value) != "")
                     {
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                         // 0 is read as 128 to match the upper segment of vt.DDRRef2ToSMBVal,
                         // which buildRefVolTable2 starts at code 128.
                         if (_vol == 0)
                             _vol = 128;


                         pos1 = vt.DDRRef2ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                             m_RefVol2 = vt.DDRRef2[pos1];

                     }
                     vol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDRRef3_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef3_Value) != "")
                     {
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
             
                         if (_vol == 0)
                             _vol = 128;


                         pos1 = vt.DDRRef2ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                             m_RefVol3 = vt.DDRRef2[pos1];

                     }
                     vol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDRRef4_Value:
                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef4_Value) != "")
                     {
                         // Same code layout as Vol4; 128 is read as 0.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                         if (_vol == 128)
                             _vol = 0;


                         pos1 = vt.DDRRef4ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                             m_RefVol4 = vt.DDRRef4[pos1];

                     }
                     vol = m_RefVol4;
                    break;                
                case (int)SYSTEMINFOR.DDRRef5_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef5_Value) != "")
                     {
                        // Mirrors the core voltage path, using the GPU flag, the CPU GT Voltage
                        // BIOS entry and getGTOffset as the fallback. A positive BIOS number is
                        // scaled by 100 in the same way.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                                //GT Core offset ratio
                                vol_val = Class_MSIBIOSDataService.GetBIOS(ref _bVol, "CPU GT Voltage", ref bReadSuccess);
                                //Skip the HB setting Table
                                if (!bReadSuccess)
                                    vol_val = Class_MSIBIOSDataService.GetBIOSC(ref _bVol, "CPU GT Voltage ", "Overclocking", ref bReadSuccess, "false");                               

                               if (bReadSuccess)
                                {
                                    try
                                    {
                                        _iVol = (int)Class_LogMessage.StringToInt(vol_val);

                                        m_RefVol5 = (_iVol > 0) ? (_iVol * 100) : getGTOffset();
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
                        else
                            m_RefVol5 = getGTOffset();


                        // vt.DDRRef5 starts with the -1 entry that buildRefVolTable5 adds,
                        // followed by 60000..215500 in steps of 500. The entry ranked first by
                        // GetVoltageDiscount replaces the reading, and an empty table makes First
                        // throw.
                        pos1 = vt.DDRRef5.IndexOf(
                            vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()
                            );

                        //Notes
                        //We need to refine the way to find out target position.
                        //System porpose to use closed method find out the nearest positin value.
                        //but if the standard value is not in the table, then it will leed a wrong 
                        //display.
                        //
                        //Those table with -1 value normally stand for first value is 0 or we can set
                        //the value  to 0.
                        //

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];

                     }
                     vol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDRRef6_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef6_Value) != "")
                     {
                         // DDRRef6 uses the same code layout as Vol4, so 128 is read as 0: index
                         // 40, value 100000.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                         if (_vol == 128)
                             _vol = 0;

                         pos1 = vt.DDRRef6ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                             m_RefVol6 = vt.DDRRef6[pos1];

                     }
                     vol = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.DDRRef7_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef7_Value) != "")
                     {
                         // DDRRef7 codes are 40..1, then 128..228. 0 is read as 128: index 40,
                         // value 100000.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                         if (_vol == 0)
                             _vol = 128;

                         pos1 = vt.DDRRef7ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                             m_RefVol7 = vt.DDRRef7[pos1];

                     }
                     vol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.DDRRef8_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef8_Value) != "")
                     {
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                         if (_vol == 128)
                             _vol = 0;


                         pos1 = vt.DDRRef8ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                             m_RefVol8 = vt.DDRRef8[pos1];

                     }
                     vol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.DDRRef9_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef9_Value) != "")
                     {
                         // Same layout as Vol3; 128 is read as 0, index 35.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                         if (_vol == 128)
                             _vol = 0;

                         pos1 = vt.DDRRef9ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                             m_RefVol9 = vt.DDRRef9[pos1];

                     }
                     vol = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.DDRRef10_Value:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef10_Value) != "")
                     {
                         // Codes run 138..129, then 0..80, with values 320000..410000. 128 is read
                         // as 0: index 10, value 330000.
                         _vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                         if (_vol == 128)
                             _vol = 0;

                         pos1 = vt.DDRRef10ToSMBVal.IndexOf(_vol);

                         if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                             m_RefVol10 = vt.DDRRef10[pos1];

                     }
                     vol = m_RefVol10;
                    break;

                case (int)SYSTEMINFOR.VOL_Offset1:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_Offset1) != "")
                     {
                        
                                 
                                     //offset
                                     m_VolOffset1 = getVolOffset(0);

                                     // pos1 is the exact index of the offset in vt.VolOffset1,
                                     // whose entries are 0..99000 in steps of 100; any other
                                     // reading gives -1. The numbers passed to getVolOffset (0
                                     // here, 2 for Offset2, 1 for Offset3, then 3, 4 and 5) match
                                     // the ones setVol passes to setVolOffset, and the two must
                                     // stay paired.
                                     pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);

                     }
                     // Unlike the register items, the offset is stored as read and is not replaced
                     // by a table entry.
                     vol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOL_Offset2:
                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_Offset2) != "")
                     {
                               
                                     //offset
                                     m_VolOffset2 = getVolOffset(2);

                                     pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);

                     }
                     vol = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.VOL_Offset3:
                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_Offset3) != "")
                     {
                            
                                    //offset
                                     m_VolOffset3 = getVolOffset(1);

                                     pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);

                     }
                     vol = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.VOL_Offset4:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_Offset4) != "")
                     {
                         
                                 
                                     //offset
                                     m_VolOffset4 = getVolOffset(3);

                                     pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);

                     }
                     vol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOL_Offset5:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_Offset5) != "")
                     {
                           
                                     //offset
                                     m_VolOffset5 = getVolOffset(4);

                                     pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);

                     }
                     vol = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.VOL_Offset6:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_Offset6) != "")
                     {
                         
                                   
                                     //offset
                                     m_VolOffset6 = getVolOffset(5);

                                     pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);

                     }
                     vol = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL1) != "")
                    {
                        // A single read with no retry, unlike HW_VOL2 to HW_VOL7.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // The reading is multiplied by 100 here and divided by 100000 at the end, so
                    // the float is the reading divided by 1000: a reading of 1200 returns 1.2.
                    vol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL2) != "")
                    {
                        // Reads up to seven times and stops at the first positive value. After the
                        // seventh read (i = 6) the loop ends with whatever was read, which may be
                        // zero.
                        for (int i = 0; ; i++)
                        {
                            // This channel's reading is doubled before use, so 600 becomes 1200
                            // and returns as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5) { break; }

                            if (m_HWVol2 > 0) { break; }
                        }
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL3) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // HW_VOL3, HW_VOL6 and HW_VOL7 pass the same channel argument, so all
                            // three read the same input.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5) { break; }

                            if (m_HWVol3 > 0) { break; }
                        }
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL4) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5) { break; }

                            if (m_HWVol4 > 0) { break; }
                        }
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL5) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5) { break; }

                            if (m_HWVol5 > 0) { break; }
                        }

                    }
                    vol = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL6) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5) { break; }

                            if (m_HWVol6 > 0) { break; }
                        }
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL7) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5) { break; }

                            if (m_HWVol7 > 0) { break; }
                        }
                    }
                    vol = m_HWVol7 * 100;
                    break;
            }

            // Every branch leaves vol in table units, so dividing by 100000 turns 120000 into 1.2.
            float ret = vol / 100000f;
            return ret;
        }

        /// <summary>
        /// Returns the table position of an item's default setting, as a double. The result is -1
        /// for an item with no case here or a default that is not in its table. Most cases call
        /// IndexOf on a code table, so that table must be built first.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double vol = -1;

            switch (Vol)
            {
                // The ring ratio default is position 0.
                case (int)SYSTEMINFOR.RING_RATIO:
                    vol = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int _rmaxval = 0, _rminval = 0;

                    // The default CPU ratio is the highest non-turbo ratio, located by its
                    // position in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref _rmaxval, ref _rminval);
                    vol = vt.Multiplier.IndexOf(_rmaxval);
                    break;
                case (int)SYSTEMINFOR.IGPU_RATIO:
                     if (SystemInfor((int)SYSTEMINFOR.IGPU_RATIO) != "")
                    {
                        int _val = 0;
                        // The value read from this memory address is located in vt.GPURatio. The
                        // label check leaves -1 when the item is hidden.
                        _val = Class_PELRAVELCommService.readMemory(0xFED15998);
                        vol = Convert.ToDouble(vt.GPURatio.IndexOf(_val));

                    }
                    break ;
                case (int)SYSTEMINFOR.VOL1_Value:

                    // Both branches below overwrite this 1200. buildVolTable1 puts -1 first, so a
                    // built table's default is that entry, position 0; the 120000 branch applies
                    // only to a table without it. Indexing [0] on an empty vt.Vol1 throws.
                    int _iVolDefault = 1200;

                    if (vt.Vol1[0] < 0)
                        _iVolDefault = -1;
                    else
                        _iVolDefault = 120000;


                    vol = (int)vt.Vol1.IndexOf(_iVolDefault);
                    break;
                case (int)SYSTEMINFOR.VOL2_Value:
                    // Code 0x80 (128) sits at index 45 with value 105000, the first code of the
                    // upper segment.
                    vol = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VOL3_Value:
                    // Code 0 is index 35, value 95000.
                    vol = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                    // Code 0 is index 40, value 100000.
                    vol = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:
                    // Code 0 is index 60, value 120000.
                    vol = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL6_Value:
                    // Code 0x80 is index 60, value 120000.
                    vol = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:
                    // Code 0 is index 126, value 250000.
                    vol = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:
                    // The position of code 0x80 in the table buildRefVolTable2 builds. With the
                    // fallback split of 60000 that is index 96, value 60000.
                    vol = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DDRRef3_Value:
                    vol = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DDRRef4_Value:
                    vol = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDRRef5_Value:
                    int _igDefault = 1000;

                    // Same sentinel rule as Vol1: buildRefVolTable5 puts -1 first, so the GT
                    // default is position 0.
                    if (vt.DDRRef5[0] < 0)
                        _igDefault = -1;
                    else
                        _igDefault = 100000;

                    vol = vt.DDRRef5.IndexOf(_igDefault);
                    break;
                case (int)SYSTEMINFOR.DDRRef6_Value:
                    // Codes are laid out as in Vol4, so 0 is index 40.
                    vol = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDRRef7_Value:
                    // Code 0x80 is index 40, value 100000.
                    vol = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DDRRef8_Value:
                    vol = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DDRRef9_Value:
                    // Index 35, value 95000.
                    vol = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDRRef10_Value:
                    // Index 10, value 330000.
                    vol = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.VOL_Offset1:
                case (int)SYSTEMINFOR.VOL_Offset2:
                case (int)SYSTEMINFOR.VOL_Offset3:
                case (int)SYSTEMINFOR.VOL_Offset4:
                case (int)SYSTEMINFOR.VOL_Offset5:
                case (int)SYSTEMINFOR.VOL_Offset6:
                    // All six offsets share the default found in vt.VolOffset2: value 0 at
                    // position 0, or -1 if that table is empty.
                    vol = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return vol;
        }

        /// <summary>
        /// Tells whether position pos of an item's table is at or above its upper limit, or outside
        /// 97..103 for the base clock. pos must be a valid index, because List indexing throws
        /// otherwise. Items without a case, such as DDRRef9_Value and DDRRef10_Value, give false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarnning = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BASECLK:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarnning = true;

                    break;
                case (int)SYSTEMINFOR.VOL1_Value:
                    // vt.Vol1 holds -1, then 60000 in steps of 500, so 136000 sits at index 153.
                    // Every position from 153 up warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarnning = true;

                    break;
                case (int)SYSTEMINFOR.VOL2_Value:
                    // 121000 is at index 61 (45 lower-segment entries plus 16), so positions 61
                    // and above warn.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.VOL3_Value:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.VOL6_Value:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarnning = true;

                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:
                    // 281000 sits at index 157 of vt.DDRRef.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:
                case (int)SYSTEMINFOR.DDRRef3_Value:
                    // Both items are checked against vt.DDRRef2 with the 81000 limit. Where 81000
                    // lands depends on the DRAM value that buildRefVolTable2 read.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarnning = true;

                    break;
                case (int)SYSTEMINFOR.DDRRef4_Value:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef5_Value:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef6_Value:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef7_Value:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarnning = true;

                    break;
                case (int)SYSTEMINFOR.DDRRef8_Value:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarnning = true;

                    break;
                case (int)SYSTEMINFOR.VOL_Offset1:
                case (int)SYSTEMINFOR.VOL_Offset2:
                    // Offset1 and Offset2 share the 5000 limit, position 50 in the offset tables.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarnning = true;
                    break;

                case (int)SYSTEMINFOR.VOL_Offset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarnning = true;
                    break;
                case (int)SYSTEMINFOR.VOL_Offset4:
                case (int)SYSTEMINFOR.VOL_Offset5:
                case (int)SYSTEMINFOR.VOL_Offset6:
                    // Offsets 4 to 6 share the 20000 limit, position 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarnning = true;
                    break;

            }

            return bWarnning;
        }
        /// <summary>
        /// Gives the index range a control can use before the warning zone. minIndex is 0, and
        /// maxIndex is the position of the entry ranked first by GetVoltageDiscount against the
        /// item's upper limit. The limits here are literals that mirror VOLTAGE_THRESHOLD. Items
        /// without a case leave both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string str_Vol = "";
            int fVol;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BASECLK:
                    // For the base clock, uses the positions of 97 and 103 in vt.FSB, falling back
                    // to the first and last position when a value is missing.
                    minIndex = ( vt.FSB.IndexOf(97) > -1) ? vt.FSB.IndexOf(97) : 0 ;
                    maxIndex = (vt.FSB.IndexOf(103) > -1) ? vt.FSB.IndexOf(103) : (vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.VOL1_Value:
                    // The chosen entry is turned into a string and parsed back before the cast.
                    // For vt.Vol1 it yields 136000 and maxIndex 153, the first position that
                    // IsWarningLevel flags.
                    str_Vol = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
               
                    fVol = (int)Convert.ToDouble(str_Vol);
                    if (vt.Vol1.IndexOf(fVol) > -1)
                         maxIndex =  vt.Vol1.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL2_Value:
                    // 121000 is in vt.Vol2, so maxIndex is 61.
                    fVol = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();

                    if (vt.Vol2.IndexOf(fVol) > -1)
                        maxIndex =  vt.Vol2.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL3_Value:
                    // 116000 is index 56 of vt.Vol3 (95000 at index 35, plus 21 steps).
                    fVol = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();

                    if (vt.Vol3.IndexOf(fVol) > -1)
                       maxIndex =  vt.Vol3.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                    // 131000 is index 71 of vt.Vol4.
                    fVol = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.Vol4.IndexOf(fVol) > -1)
                        maxIndex =  vt.Vol4.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:
                    // 131000 is also index 71 in vt.Vol5 (120000 at index 60, plus 11).
                    fVol = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.Vol5.IndexOf(fVol) > -1)
                        maxIndex = vt.Vol5.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOL6_Value:
                    // 141000 is index 81 of vt.Vol6.
                    fVol = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();

                    if (vt.Vol6.IndexOf(fVol) > -1)
                        maxIndex = vt.Vol6.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:
               
                    fVol = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();

                    if (vt.DDRRef.IndexOf(fVol) > -1)
                        maxIndex = vt.DDRRef.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:
                case (int)SYSTEMINFOR.DDRRef3_Value:
                    fVol = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();

                    if (vt.DDRRef2.IndexOf(fVol) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef4_Value:
                    fVol = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.DDRRef4.IndexOf(fVol) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef5_Value:
                    // 136000 is index 153 of vt.DDRRef5, as in vt.Vol1.
                    fVol = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();

                    if (vt.DDRRef5.IndexOf(fVol) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef6_Value:
                    fVol = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.DDRRef6.IndexOf(fVol) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef7_Value:
                    // 121000 is index 61 of vt.DDRRef7.
                    fVol = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();

                    if (vt.DDRRef7.IndexOf(fVol) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef8_Value:
                    fVol = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.DDRRef8.IndexOf(fVol) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(fVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_Offset1:
                case (int)SYSTEMINFOR.VOL_Offset2:
                    // These offsets are looked up in vt.VolOffset1, while IsWarningLevel reads
                    // vt.VolOffset2. Their builders fill both with 0..99000 in steps of 100, so
                    // 5000 is index 50 in either. The fallback here is the last position rather
                    // than 0.
                    fVol = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();

                    if (vt.VolOffset1.IndexOf(fVol) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(fVol);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_Offset3:
                    fVol = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();

                    if (vt.VolOffset3.IndexOf(fVol) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(fVol);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_Offset4:
                case (int)SYSTEMINFOR.VOL_Offset5:
                case (int)SYSTEMINFOR.VOL_Offset6:
                    fVol = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();

                    if (vt.VolOffset4.IndexOf(fVol) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(fVol);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
            }

        }
        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000, 60500, ... 152000: 185 voltages after the
        /// sentinel. It appends without clearing, so it must run only once per table.
        /// </summary>
        private void buildVolTable1()

        {
            long _iInitVol = 60000;
            long _iPreVol = 152000;
            long _vol = 0;
            int _len = 0;

            vt.Vol1.Add(-1);

            // The loop ends only when _vol equals _iPreVol exactly. _iPreVol must therefore be
            // _iInitVol plus a multiple of 500, or the loop never stops.
            do
            {
                _vol = _iInitVol + 500 * _len;
                vt.Vol1.Add(_vol);
                _len++;
            } while (_vol != _iPreVol);
        }
        /// <summary>
        /// Builds two parallel lists: vt.Vol2ToSMBVal gets register codes and vt.Vol2 the value at
        /// the same index. Codes 45 down to 1 give 60000..104000, then codes 128..223 give
        /// 105000..200000: 141 entries, ascending in steps of 1000.
        /// </summary>
        private void buildVolTable2()
    
        {
            for (int i = 45; i >= (1); i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The division in the inner parentheses runs first, in integer math: 44000 / 44 =
                // 1000. So code 40 gives 60000 + |(40 - 45) * 1000| = 65000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (44000 / (45 - 1))));
            }

            for (int i = 128; i <= (223); i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Code 130 gives 105000 + 2 * 1000 = 107000, at index 47.
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (95000 / (223 - 128))));
            }
        }

        /// <summary>
        /// Codes 163..129 give 60000..94000, then 0..105 give 95000..200000: step 1000, 141
        /// entries.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= (129); i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (34000 / (163 - 129))));
            }

            for (int i = 0; i <= (105); i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i - 0) * (105000 / (105 - 0))));
            }
        }

        /// <summary>
        /// Codes 168..129 give 60000..99000, then 0..100 give 100000..200000.
        /// </summary>
        private void buildVolTable4()

        {
            for (int i = 168; i >= (129); i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (39000 / (168 - 129))));
            }

            for (int i = 0; i <= (100); i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i - 0) * (100000 / (100 - 0))));
            }
        }

        /// <summary>
        /// Codes 188..129 give 60000..119000, then 0..80 give 120000..200000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= (129); i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (59000 / (188 - 129))));
            }

            for (int i = 0; i <= (80); i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i - 0) * (80000 / (80 - 0))));
            }
        }

        /// <summary>
        /// Codes 60..1 give 60000..119000, then 128..228 give 120000..220000: 161 entries.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= (1); i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * (59000 / (60 - 1))));
            }

            for (int i = 128; i <= (228); i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * (100000 / (228 - 128))));
            }
        }

        /// <summary>
        /// Code i maps to offset i * 100 for i = 0..990, so values run 0..99000 and each code
        /// equals its index. The six offset builders differ only in the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= (990); i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= (990); i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= (990); i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= (990); i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= (990); i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= (990); i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the table for one item. Most voltage builders run only when SystemInfor gives a
        /// non-empty label. With this class's labels, VOL4, VOL5, DDRRef_Value, DDRRef2 to DDRRef4,
        /// DDRRef6, DDRRef9, DDRRef10 and all six offsets get no table here. Builders append, so a
        /// second call for the same item duplicates entries unless a Count check or Clear prevents
        /// it.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.IGPU_RATIO:
                    // The ratio tables are filled only while empty, so repeated calls do not
                    // duplicate them.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier , true);
                    break;
                case (int)SYSTEMINFOR.BASECLK:
                    // The base clock table is built through CPU with no label or Count check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL1_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL1_Value) != "")
                     buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL2_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL2_Value) != "")
                     buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL3_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL3_Value) != "")
                     buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL4_Value) != "")
                     buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL5_Value) != "")
                     buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL6_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL6_Value) != "")
                     buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef_Value) != "")
                     buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef2_Value) != "")
                     buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDRRef3_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef3_Value) != "")
                     buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDRRef4_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef4_Value) != "")
                     buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.DDRRef5_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef5_Value) != "")
                     buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DDRRef6_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef6_Value) != "")
                     buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDRRef7_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef7_Value) != "")
                     buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DDRRef8_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef8_Value) != "")
                     buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DDRRef9_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef9_Value) != "")
                     buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.DDRRef10_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef10_Value) != "")
                     buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VOL_Offset1:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_Offset1) != "")
                     buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOL_Offset2:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_Offset2) != "")
                     buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOL_Offset3:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_Offset3) != "")
                     buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOL_Offset4:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_Offset4) != "")
                     buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOL_Offset5:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_Offset5) != "")
                     buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOL_Offset6:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_Offset6) != "")
                     buildVolOffsetTable6();
                    break;

                // Adds 50 labels to csFanThreshold, from "100 rpm" up to "5000 rpm".
                case (int)SYSTEMINFOR.FAN_THRESOLD_RPM:
                string _str;
                for (int i = 1; (50) >= i; i++)
                {
                    _str = 100 * i + " rpm";
                    csFanThreshold.Add(_str);
                }
                break;

                // FAN1_RPM and FAN2_RPM both add the same four percentage strings to csFanCtl, so
                // each of these items that gets built adds four more.
                case (int)SYSTEMINFOR.FAN1_RPM:
                case (int)SYSTEMINFOR.FAN2_RPM:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 254..129 give 124000..249000 and codes 0..127 give 250000..377000. Each step is
        /// 1000 (125000 / 125 and 127000 / 127).
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= (129); i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (125000 / (254 - 129))));
            }

            for (int i = 0; i <= (127); i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i - 0) * (127000 / (127 - 0))));
            }
        }
        /// <summary>
        /// Derives the DDRRef2 table from the current DRAM setting. Half the DRAM value splits the
        /// table into a lower segment, from 12000 up to half minus 500, and an upper segment, from
        /// half up to 123500, both in steps of 500. It clears both lists first, so it can be rerun
        /// after the DRAM value changes.
        /// </summary>
        private void buildRefVolTable2()
        {
             int _Int32 = 0;
            // Reads the DRAM register through getVol, which also refreshes m_Vol6. _Int32 receives
            // the position in vt.Vol6, or -1 when the register code is not in that table.
            getVol((int)SYSTEMINFOR.VOL6_Value, ref _Int32 , true);

            long _Int64 = -1;

            // Half the DRAM value is the split point. When the position is unknown, 60000 is used,
            // the same split as a DRAM value of 120000.
            if ( _Int32 >= 0) 
                _Int64 = vt.Vol6[_Int32] / 2;
            else
                _Int64 = 60000;

            long _Int65 = 1L;
            long _Int66 = _Int64 - 500L;
            long _Int67 = 128L;
            long _Int68 = _Int64;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Counts the lower codes. With split 60000, _Int66 is 59500 and (59500 - 12000) / 500
            // + 1 = 96, so codes 96..1 get 12000, 12500, ... 59500.
            int _newFirst_j = (int)((_Int66 - 12000L) / 500L) + 1;
            for (int i = _newFirst_j; !(i < _Int65); i--)
            {
                // Codes above 127 are capped at 127. This happens only when the DRAM value is
                // 152000 or more, and code 127 then repeats.
                vt.DDRRef2ToSMBVal.Add((i > 127 ? 127 : i));
                // Multiplication happens before division here, so the step is exact. With first
                // code 96, code 95 gives 12000 + |(-1) * 47500 / (-95)| = 12500.
                vt.DDRRef2.Add(12000L + Math.Abs((i - _newFirst_j) * (_Int66 - 12000L) / (_Int65 - _newFirst_j)));
            }

            // With split 60000, (123500 - 60000) / 500 + 128 = 255, so codes 128..255 get
            // 60000..123500 in steps of 500.
            int _newLast_j = (int)((123500L - _Int68) / 500L) + (int)_Int67;
            for (int i = (int)_Int67; !(i > _newLast_j); i++)
            {
                // Codes above 254 are capped at 254. In the example, code 255 is stored as 254,
                // and lower DRAM values repeat 254 more times.
                vt.DDRRef2ToSMBVal.Add((i > 254 ? 254 : i));
                vt.DDRRef2.Add(_Int68 + Math.Abs((i - _Int67) * (123500L - _Int68) / (_newLast_j - _Int67)));
            }
        }
        /// <summary>
        /// A fixed layout: codes 96..1 give 12000..59500 and 128..255 give 60000..123500, in steps
        /// of 500. This is what buildRefVolTable2 gives for a 120000 DRAM value, except that code
        /// 255 is kept here instead of being capped to 254.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= (1); i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (47500 / (96 - 1))));
            }

            for (int i = 128; i <= (255); i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500 / (255 - 128))));
            }
        }

        /// <summary>
        /// Same code layout as buildVolTable4: 168..129 give 60000..99000, and 0..100 give
        /// 100000..200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (39000 / (168 - 129))));
            }

            for (int i = 0; i <= (100); i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i - 0) * (100000 / (100 - 0))));
            }
        }

        /// <summary>
        /// Fills vt.DDRRef5 with -1, then 60000..215500 in steps of 500: 312 values after the
        /// sentinel. As in buildVolTable1, _iPreVol must be reachable in steps of 500 for the loop
        /// to end.
        /// </summary>
        private void buildRefVolTable5()
        {
            long _iInitVol = 60000;
            long _iPreVol = 215500;
            long _vol = 0;

            vt.DDRRef5.Add(-1);

            int _len = 0;
            do
            {
                _vol = _iInitVol + 500 * _len;
                vt.DDRRef5.Add(_vol);
                _len++;
            } while (_vol != _iPreVol);
        }
        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= (129); i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (39000 / (168 - 129))));
            }

            for (int i = 0; i <= (100); i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i - 0) * (100000 / (100 - 0))));
            }
        }
        /// <summary>
        /// Codes 40..1 give 60000..99000 (39000 / 39 = 1000), then 128..228 give 100000..200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= (1); i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * (39000 / (40 - 1))));
            }

            for (int i = 128; i <= (228); i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (100000 / (228 - 128))));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= (129); i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (39000 / (168 - 129))));
            }

            for (int i = 0; i <= (100); i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i - 0) * (100000 / (100 - 0))));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= (129); i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (34000 / (163 - 129))));
            }

            for (int i = 0; i <= (105); i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i - 0) * (105000 / (105 - 0))));
            }
        }
 
        /// <summary>
        /// Codes 138..129 give 320000..329000 (9000 / 9 = 1000), then 0..80 give 330000..410000.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= (129); i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (9000 / (138 - 129))));
            }

            for (int i = 0; i <= (80); i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i - 0) * (80000 / (80 - 0))));
            }
        }
        /// <summary>
        /// Applies the table entry at position pos for one item. Core and GT voltages go through
        /// setVol1, setRingVol and setGTVol and set an INI flag. Register items write the code from
        /// the matching ToSMBVal list, turning 128 into 0, and offsets go through setVolOffset. pos
        /// must be a valid index. Items with an empty label are skipped, apart from the GPIO call
        /// in three DDR cases.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio value itself, not its position, is passed on.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL1_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL1_Value) != "")
                     {
                    setVol1((int)vt.Vol1[pos]);

                    // Ring voltage does not follow the core voltage, so write the same value as the core voltage directly.
                    setRingVol((int)vt.Vol1[pos]);
                    // Marks the core voltage as set here, so getVol later reads it through
                    // getVCoreOffset instead of the BIOS value.
                    read_INI.IniWriteValue("VOL", "CPU", "on");
                }
                    break;
                case (int)SYSTEMINFOR.VOL2_Value:
                     // This is the inverse of getVol's read mapping: code 128 is written as 0.
                     // Position 45 therefore writes 0, which reads back as 128, index 45.
                     if (SystemInfor((int)SYSTEMINFOR.VOL2_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL3_Value:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL4_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL6_Value:
                     if (SystemInfor((int)SYSTEMINFOR.VOL6_Value) != "")
                     {
                        int _Int32 = 0;
                        // The current DRAM position is read from hardware and used as the start of
                        // the walk. A register value not found in the table gives -1, and pos is
                        // then written directly.
                        getVol((int)SYSTEMINFOR.VOL6_Value, ref _Int32, true);
                        if (_Int32 < 0) _Int32 = pos;

                        // The walk moves at most five positions per write. Example: from index 60
                        // to 72, the writes go to 65, 70 and 72. vt.Vol6 steps by 1000, so each
                        // write changes the value by at most 5000. When pos equals the start, the
                        // first pass writes pos and stops.
                        if (pos >= _Int32)      //positive offset
                        {
                            while (true)
                            {
                                _Int32 = (pos > _Int32 + 5) ? (_Int32 + 5) : pos;


                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                    (vt.Vol6ToSMBVal[_Int32] == 128) ? 0 : vt.Vol6ToSMBVal[_Int32]);

                                if (pos == _Int32)
                                    break;

                            }
                        }
                        else                            //negative offset
                        {
                            while (true)
                            {
                                // Downward walks work the same way: from 72 to 60, the writes go
                                // to 67, 62 and 60.
                                _Int32 = (pos < _Int32 - 5) ? (_Int32 - 5) : pos;


                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                    (vt.Vol6ToSMBVal[_Int32] == 128) ? 0 : vt.Vol6ToSMBVal[_Int32]);

                                if (pos == _Int32)
                                    break;

                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:

                    // This GPIO call runs before the label check, so it happens even when the
                    // write below is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.DDRRef_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.DDRRef2_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef3_Value:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.DDRRef3_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef4_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef4_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);

                    break;
                
                case (int)SYSTEMINFOR.DDRRef5_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef5_Value) != "")
                     {
                         setGTVol((int)vt.DDRRef5[pos]);

                         // Plays the same role as the CPU flag: getVol now takes the GT value from
                         // getGTOffset.
                         read_INI.IniWriteValue("VOL", "GPU", "on");
                     }
                break;
                case (int)SYSTEMINFOR.DDRRef6_Value:
                     if (SystemInfor((int)SYSTEMINFOR.DDRRef6_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef7_Value:
                if (SystemInfor((int)SYSTEMINFOR.DDRRef7_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef8_Value:

                if (SystemInfor((int)SYSTEMINFOR.DDRRef8_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef9_Value:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef9_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef10_Value:

                if (SystemInfor((int)SYSTEMINFOR.DDRRef10_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Offset1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Offset1) != "")
                        setVolOffset( 0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Offset2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Offset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
      
                    break;
                case (int)SYSTEMINFOR.VOL_Offset3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Offset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);

                    break;
                case (int)SYSTEMINFOR.VOL_Offset4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Offset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);

                    break;
                case (int)SYSTEMINFOR.VOL_Offset5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Offset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Offset6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Offset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a label or a "1" flag for each item. The empty string marks an item as absent,
        /// and the table, read and write methods test for it before touching hardware. The index
        /// parameter is not read, and any item without a case returns the empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string _sRes = "";
            byte _val ;
            switch (info)
            {
                case (int)SYSTEMINFOR.MANUFACTURE1:
                    _sRes = "Intel";
                    break;
                case (int)SYSTEMINFOR.TYPE1:
                    _sRes = sMB;
                    break;
                case (int)SYSTEMINFOR.MANUFACTURE2:
                    _sRes = "Intel";
                    break;
                case (int)SYSTEMINFOR.TYPE2:
                    _sRes = sMB;
                    break;
                case (int)SYSTEMINFOR.SUPERIO:
                    _sRes = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPERIO_TYPE:
                    _sRes = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // While CPU.LockMailBox returns true, the ring ratio is hidden, which also
                    // stops getVol and setVol from reading or writing it.
                    if (this.CPU.LockMailBox())
                        _sRes = "";
                    else
                        _sRes = "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    _sRes = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.IGPU_RATIO:
                    _sRes = "1";
                    break;
                case (int)SYSTEMINFOR.VGPU:
                    _sRes = "1";
                    break;
                case (int)SYSTEMINFOR.BASECLK:
                    //only Z2 classic
                    _sRes = (sMB.Contains("Z2")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_TURBORATIO1:
                    _sRes = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_TURBORATIO2:
                    _sRes = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1_Value:
                    //only Z2 classic
                 _sRes = (sMB.Contains("Z2")) ? "CPU Core voltage" : "";
                    
                    break;
                case (int)SYSTEMINFOR.VOL2_Value:
                    _sRes = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL3_Value:
                    _sRes = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                     // VOL4 and VOL5 are hidden, so buildTable never builds their tables.
                     _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:
                     _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL6_Value:
                    _sRes = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                    _sRes = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.DDRRef5_Value:
                    //only Z2
                    _sRes = (sMB.Contains("Z2")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DDRRef6_Value:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.DDRRef7_Value:
                    _sRes = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DDRRef8_Value:
                    _sRes = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_Offset1:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL_Offset2:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL_Offset3:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL_Offset4:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL_Offset5:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL_Offset6:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    _sRes = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    _sRes = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    _sRes = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    _sRes = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    _sRes = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:

                // HW_VOL6 falls through to HW_VOL7 and also returns the empty string.
                case (int)SYSTEMINFOR.HW_VOL7:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.FAN_THRESOLD_RPM:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.FAN1_RPM:
                    _sRes = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.FAN2_RPM:
                    _sRes = "";
                    break;


                case (int)SYSTEMINFOR.FAN3_RPM:
                    _sRes = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4_RPM:
                    _sRes = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5_RPM:
                    _sRes = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN6_RPM:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.FAN7_RPM:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.CPUOvervtarget:
                    _sRes = "1";
                    break; 
                // A SYSTEM_INFORTAB value, cast to int, shares this switch and gives a flag keyed
                // outside SYSTEMINFOR.
                case (int)SYSTEM_INFORTAB.TAB_CPUTEMP:
                    //only Z2
                    _sRes = (sMB.Contains("Z2")) ? "1" : "";
                    break;
                    
                case (int)SYSTEMINFOR.HW_MOS1:
                    _sRes = "CPU";
                    break;
                case (int)SYSTEMINFOR.HW_MOS2:
                    _sRes = "System";
                    break;
                case (int)SYSTEMINFOR.VCCST_vTT_VTT:
                    _sRes = "";
                    break; 
                case (int)SYSTEMINFOR.SOUND_PCH_HDMI:
                    _sRes = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LED_ONOFF:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.SOUND_HDMI:
                    _sRes = "Realtek";
                    break;
                case (int)SYSTEMINFOR.VTT_VCORE:
                    _sRes = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_BEEP_STS:
                    // Gives "1" when bit 7 of the byte from get_NewBios is set, since 0x80 >> 7 is
                    // 1.
                    _val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    _sRes = (_val >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Button_OnBoad:
                    _val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 keeps only bit 6, so the shift by 6 gives 1 exactly when
                    // that bit is set.
                    _val &= 0x40;
                    _sRes = (_val >> 6 == 1) ? "1" : "";
                    break; 
            }
            return _sRes;
        }
        /// <summary>
        /// Returns an item's display text from the WPF application resources through FindResource,
        /// which throws when a key is missing. It applies the same LockMailBox and sMB checks as
        /// SystemInfor. Fan names are literal strings, and items without a case return the empty
        /// string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string _sRes = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    _sRes = this.CPU.LockMailBox() ? ""	: (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.VOL1_Value:
                // Same board-name check on sMB as in SystemInfor.
                _sRes = sMB.Contains("Z2") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                break;
                case (int)SYSTEMINFOR.VOL2_Value:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.VOL3_Value:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VOL4_Value:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.VOL5_Value:
                    _sRes = "";
                     break;
                case (int)SYSTEMINFOR.VOL6_Value:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DDRRef_Value:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.DDRRef2_Value:
                    _sRes = "";
                    break;

                case (int)SYSTEMINFOR.DDRRef3_Value:
                    _sRes = "";
                    break;
                case (int)SYSTEMINFOR.DDRRef4_Value:
                    _sRes = "";
                    break;

                case (int)SYSTEMINFOR.DDRRef5_Value:
                     _sRes = (sMB.Contains("Z2")) ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.DDRRef6_Value:
                    _sRes = "";
                    break;

                case (int)SYSTEMINFOR.DDRRef7_Value:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.DDRRef8_Value:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_STPLL_V");
                    break;
                // The offsets, HW_VOL6, HW_VOL7 and the plain items listed further down break
                // without setting text, so they return the empty string.
                case (int)SYSTEMINFOR.VOL_Offset1:
                case (int)SYSTEMINFOR.VOL_Offset2:
                case (int)SYSTEMINFOR.VOL_Offset3:
                case (int)SYSTEMINFOR.VOL_Offset4:
                case (int)SYSTEMINFOR.VOL_Offset5:
                case (int)SYSTEMINFOR.VOL_Offset6:
                    break;

                case (int)SYSTEMINFOR.HW_VOL2:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
               
                    //(GT voltage)
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                case (int)SYSTEMINFOR.HW_VOL7:
                    break;
                case (int)SYSTEMINFOR.FAN1_RPM:
                     _sRes = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN3_RPM:
                    _sRes =  "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4_RPM:
                    _sRes = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5_RPM:
                    _sRes = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.HW_MOS1:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.HW_MOS2:
                    _sRes = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.VCCST_vTT_VTT:
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                case (int)SYSTEMINFOR.BASECLK:
                case (int)SYSTEMINFOR.CPU_TURBORATIO1:
                case (int)SYSTEMINFOR.CPU_TURBORATIO2:
                case (int)SYSTEMINFOR.VOL1:
                case (int)SYSTEMINFOR.VOL2:
                case (int)SYSTEMINFOR.VOL3:
                case (int)SYSTEMINFOR.VOL4:
                case (int)SYSTEMINFOR.VOL5:
                case (int)SYSTEMINFOR.VOL6:
                case (int)SYSTEMINFOR.DDRREF:
                case (int)SYSTEMINFOR.VSA:
                case (int)SYSTEMINFOR.vTT:
                case (int)SYSTEMINFOR.IGPU_GT:
                case (int)SYSTEMINFOR.VSSA:
                case (int)SYSTEMINFOR.IMON:
                case (int)SYSTEMINFOR.VCCST:
                    break;
            }
            return _sRes;

        }
        /// <summary>
        /// Holds item keys outside SYSTEMINFOR. SystemInfor matches TAB_CPUTEMP as an int.
        /// </summary>
        public enum SYSTEM_INFORTAB
        {
            TAB_CPUTEMP = 21700000
        }
    }
}
