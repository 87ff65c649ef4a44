/*
 * Reads and writes core voltage, GPU voltage and phase settings on an SMBus device at address slv,
 * converting between voltage values in steps of 500 and register codes. The constructor fills
 * lookup tables in which a list index is a register code. The get and set methods convert through
 * those tables before calling the SMBus service passed in. Setters read MISC2 and ENABLE first,
 * then write them back with only chosen bits changed, and a voltage of -1 means switching back to
 * automatic control. The Build methods fill caller-owned lists for selection, and the phase
 * methods combine Super I/O GPIO reads with register writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.UPI
{
    class uP1618
    {
        /// <summary>
        /// Register addresses on the device. The six M_LS offset registers occupy 0x09 to 0x0E and
        /// the IICP registers 0x15 to 0x17, matching the literal ranges 9..14 and 21..23 used in
        /// loops below.
        /// </summary>
        private enum uP1618_REG
        {
            M_OUT = 0x01,

            M_LS5_Offset = 0x09,
            M_LS4_Offset = 0x0A,
            M_LS3_Offset = 0x0B,
            M_LS2_Offset = 0x0C,
            M_LS1_Offset = 0x0D,
            M_LS0_Offset = 0x0E,

            M_VM4 = 0x0F,
            M_VM3 = 0x10,
            M_VM2 = 0x11,
            M_VM1 = 0x12,
            M_VM0 = 0x13,

            IICP45 = 0x15,
            IICP23 = 0x16,
            IICP01 = 0x17,
            M_VSET = 0x18,

            S_LS1 = 0x20,
            S_LS0 = 0x21,
            S_VSET = 0x23,

            MISC2 = 0x27,
            ENABLE = 0x28,
            DROOP = 0x29,
        }

        /// <summary>
        /// ENABLE_ values are ORed in or tested, and each DISABLE_ value is the bitwise complement
        /// of its partner (0x50 and 0xAF, 0x08 and 0xF7, 0x04 and 0xFB), so ANDing with it clears
        /// only those bits. The "Reg 39/40" labels are the decimal forms of MISC2 (0x27) and ENABLE
        /// (0x28). VGPU_OFFSET_MIN and VGPU_OFFSET_MAX are not masks but the GPU register code
        /// range 121..255.
        /// </summary>
        private enum COMMAND
        {
            // MxOffset
            ENVIDLCH = 0x40,
            DISVIDLCH = 0xBF,

            // Reg 39
            PWR_FOLLOW_SVID = 0xDF,
            OPERATING_PHASE = 0x0F,
            ENABLE_VCORE_AUTO_VOLTAGE = 0x50,
            DISABLE_VCORE_AUTO_VOLTAGE = 0xAF,

            // Reg 40
            ENABLE_VCORE_VOLTAGE_OFFSET = 0x08,
            DISABLE_VCORE_VOLTAGE_OFFSET = 0xF7,
            ENABLE_GPU_AUTO_VOLTAGE = 0x04,
            DISABLE_GPU_AUTO_VOLTAGE = 0xFB,

            VGPU_OFFSET_MIN = 121,
            VGPU_OFFSET_MAX = 255,
        }

        private List<long> VSTable;
        /// <summary>
        /// Index n is the core register code and holds 24500 + 500*n. There are 383 entries, from
        /// 24500 to 215500, with 152000 at index 255.
        /// </summary>
        private List<long> VR12Table;
        /// <summary>
        /// VGPUSMBusTable and VGPUTable run in parallel: entry k holds register code 121+k and
        /// voltage 85000 + 500*k.
        /// </summary>
        private List<byte> VGPUSMBusTable;
        private List<long> VGPUTable;
        private int CurrentSetPhase = -1;

        /// <summary>
        /// Set by checkCPUAutoPhase when the phase registers add up to the auto-phase
        /// configuration.
        /// </summary>
        private bool bIsAutoPhase = false;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;

        public uP1618(Class.Class_MSISMBService MSISMBService, Class.Class_PELRAVELSuperIOService PELRAVELSuperIOService)
        {
            Class_MSISMBService = MSISMBService;
            Class_PELRAVELSuperIOService = PELRAVELSuperIOService;
            VSTable = new List<long>();
            VR12Table = new List<long>();
            VGPUSMBusTable = new List<byte>();
            VGPUTable = new List<long>();
            buildVR12VIDCodeTable();
        }
        ~uP1618() 
        { 
        }

        /// <summary>
        /// Returns the text before the first ';' and removes it, together with the ';', from mName,
        /// so repeated calls walk a ';'-separated list. For example, "80;12;" returns "80" and
        /// leaves "12;". mName must contain a ';'.
        /// </summary>
        private string GetFirstDDR(ref string mName)
        {
            int c = mName.IndexOf(";");
            string firstName = "";
            firstName = mName.Substring(0, mName.IndexOf(";"));
            mName = mName.Remove(0, c + 1);
            return firstName;
        }


        public void buildVR12VIDCodeTable()
        {
            long CodeValues;
            int i;
            // Indices 0..255 cover 24500 to 152000. For example, i=0 gives 152000 - 127500 =
            // 24500.
            for (i = 0; i <= 255; i++)
            {
                CodeValues = 152000 - 500 * (255 - i);
                VR12Table.Add(CodeValues);
            }

            // Continues at indices 256..382 with 152500 to 215500, so each index step stays 500
            // across the whole table.
            for (i = 1; i <= 127; i++)
            {
                CodeValues = 152000 + 500 * i;
                VR12Table.Add(CodeValues);
            }

            // Register code 121 maps to 85000 and code 255 maps to 152000.
            for (i = 121; i <= 255; i++)
            {
                VGPUSMBusTable.Add((byte)i);
                CodeValues = 85000 + 500 * (i - 121);
                VGPUTable.Add(CodeValues);
            }
        }

        public void buildVSTable()
        {
        }

        /// <summary>
        /// Appends -1, the value setVCore treats as automatic, then 80000, 80500 and so on up to
        /// MAXVID inclusive. The default of 180000 gives 201 voltages. The loop ends only on an
        /// exact match, so MaxVcore must be 80000 plus a multiple of 500.
        /// </summary>
        public void BuildVcoreTable(ref List<long> vol, bool bNew = false, int MaxVcore = 0)
        {
            int MAXVID;
            if (MaxVcore == 0)
                MAXVID = 180000;
            else
                MAXVID = MaxVcore;

            long CodeValues = 0;
            
            int i;
            
            vol.Add(-1);
            
            for (i = 0; ; i++)
            {
                CodeValues = 80000 + 500 * i; 
                vol.Add(CodeValues);
                if (CodeValues == MAXVID)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same pattern from MINVID to MAXVID: the defaults give -1 followed by 85000..180000,
        /// which is 191 voltages. The exact-match stop needs MAXVID - MINVID to be a non-negative
        /// multiple of 500.
        /// </summary>
        public void BuildGPUVoltageTable(ref List<long> vol, int MaxGPUVol = 0, int MinGPUVol = 0)
        {
            int MAXVID, MINVID;
            if (MaxGPUVol == 0)
                MAXVID = 180000;
            else
                MAXVID = MaxGPUVol;

            if (MinGPUVol == 0)
                MINVID = 85000;
            else
                MINVID = MinGPUVol;

            long CodeValues = 0;
            int i;
            
            vol.Add(-1);
            for (i = 0; ; i++)
            {
                CodeValues = MINVID + 500 * i;
                vol.Add(CodeValues);
                if (CodeValues == MAXVID)
                {
                    break;
                }
            }

        }

        public long getVSVolt(int VID)
        {
            if ((VID >= VSTable.Count()) || (VID < 0))
                VID = 0;
            return VSTable[VID];
        }

        /// <summary>
        /// Any index outside the table falls back to index 0, so a bad code returns 24500.
        /// </summary>
        public long getVR12Volt(int VID)
        {
            if ((VID >= VR12Table.Count()) || (VID < 0))
                VID = 0;
            return VR12Table[VID];
        }

        /// <summary>
        /// An out-of-range index returns 85000. getGPUVoltage gets this result when S_VSET is below
        /// 121.
        /// </summary>
        public long getVGPUVolt(int VID)
        {
            if ((VID >= VGPUTable.Count()) || (VID < 0))
                VID = 0;
            return VGPUTable[VID];
        }

        public int getVSVoltReg(long Volt)
        {
            int VID = VSTable.IndexOf(Volt);
            return VID - VSTable.IndexOf(80000);
        }

        /// <summary>
        /// IndexOf(85000) is 0, so the result is the table index. For example, 86000 gives 2, which
        /// setGPUVoltage turns into code 123. A voltage not in the table gives -1.
        /// </summary>
        public int getVGPUReg(long Volt)
        {
            int VID = VGPUTable.IndexOf(Volt);
            return VID - VGPUTable.IndexOf(85000);
        }

        /// <summary>
        /// Returns the core code directly: 100000 gives (100000 - 24500)/500 = 151, and 153000
        /// gives 257. A voltage not in the table gives -1.
        /// </summary>
        public int getVR12VoltReg(long Volt)
        {
            int VID = VR12Table.IndexOf(Volt);
            return VID;
        }

        /// <summary>
        /// Returns MISC2 as read and writes nothing.
        /// </summary>
        public byte PWRFollowSVID(byte slv)
        {
            byte _180H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);

            return _180H;
        }

        /// <summary>
        /// Returns -1 unless MISC2 has either bit of 0x50 set or ENABLE has 0x08 set. The code
        /// looked up is M_VSET minus offset, plus the M_LS0 step only when the ENABLE offset bit is
        /// set. Example: M_VSET 255, M_LS0 2, offset bit set and offset 0 give index 257, which is
        /// 153000, the value setVCore writes in that case.
        /// </summary>
        public long getVCoreOffset(byte slv, int offset = 0)
        {
            byte _39H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);
            byte _40H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.ENABLE);

            if ((_39H & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) == 0 &&
                (_40H & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) == 0)
            {
                return -1;
            }

            // Reduces _40H to 0 or 0x08, so Convert.ToBoolean decides whether Vstep is added.
            _40H &= (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET;
            byte Vreg = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.M_VSET);
            byte Vstep = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.M_LS0_Offset);
            long Vol = getVR12Volt(Vreg-offset+ (Convert.ToBoolean(_40H) ? 1 : 0) * Vstep);
            return Vol < 1 ? -1 : Vol;
        }

        public void setVCore(byte slv, long Volt, int offset = 0, int DisabledGPU = 0)
        {
            // Reg.27
            int vid = getVR12VoltReg(Volt)+ offset;
            // Reads MISC2 and ENABLE in one transfer as ';'-separated text. GetFirstDDR takes the
            // two values in that order, and Convert.ToByte parses each one.
            string values = Class_MSISMBService.ContinuedByteRead(slv, (int)uP1618_REG.MISC2,
                (int)uP1618_REG.ENABLE,1);
            byte _39H = System.Convert.ToByte(GetFirstDDR(ref values));
            byte _40H = System.Convert.ToByte(GetFirstDDR(ref values));
            // -1 clears the 0x50 bits of MISC2 and the 0x08 bit of ENABLE where set, then zeroes
            // all six M_LS offset registers.
            if (Volt == -1)
            {
                if ((_39H & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) != 0)
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, (_39H & (byte)COMMAND.DISABLE_VCORE_AUTO_VOLTAGE));
                if ((_40H & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) != 0)
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (_40H & (byte)COMMAND.DISABLE_VCORE_VOLTAGE_OFFSET));
                for (int i = 9; i <= 14; i++)
                    Class_MSISMBService.ByteWrite(slv, i, 0);
            }
            else
            {
                // Codes up to 255 fit M_VSET directly. Offset mode is switched off, bit 0x40 is
                // set in MISC2 and the offsets are zeroed.
                if (vid <= 255) //non-offset
                {
                    if ((_40H & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) != 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (_40H & (byte)COMMAND.DISABLE_VCORE_VOLTAGE_OFFSET));
                    _39H = (byte)((int)_39H | 0x40);
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.M_VSET, vid);
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, _39H);
                    for (int i = 9; i <= 14; i++)
                        Class_MSISMBService.ByteWrite(slv, i, 0);
                    if ((_39H & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) == 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, 0x40);
                }
                else //offset
                {
                    // Above 255, M_VSET is pinned at 255 (152000) and the offset bit is enabled.
                    // The remainder is written into every M_LS offset register. Example: 153000
                    // gives code 257, so each offset is 2.
                    _39H = (byte)((int)_39H | (int)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE);
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.M_VSET, 0xFF); //255
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, _39H);

                    if ((_40H & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) == 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, _40H | (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET);
                    for (int i = 9; i <= 14; i++)
                        Class_MSISMBService.ByteWrite(slv, i, vid - 255); //255 for max
                    if ((_39H & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) == 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, 0x40);
                }
            }
        } // end setVCore
        
        /// <summary>
        /// Sets bits 0x03 in ENABLE and 0x09 in DROOP by read-modify-write, keeping all other bits
        /// as read.
        /// </summary>
        public void FixGPUVolt(byte slv)
        {
            byte _40H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.ENABLE);
            Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (byte)(_40H | 0x3));
            byte _41H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.DROOP);
            Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.DROOP, (byte)(_41H | 0x9));
        }

        /// <summary>
        /// Phase count is 1 plus the sum of five GPIO reads on group 4, pins 1 to 5. For example,
        /// three pins reading 1 and two reading 0 give 4.
        /// </summary>
        public int getPhase(byte slv)
        {
            int phase = 1;
            int phase_gpio10 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 1);
            int phase_gpio11 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 2);
            int phase_gpio12 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 3);
            int phase_gpio13 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 4);
            int phase_gpio14 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 5);
            phase = phase + phase_gpio10 + phase_gpio11 + phase_gpio12 + phase_gpio13 + phase_gpio14;
            return phase;
        }

        /// <summary>
        /// Records PhaseNum and writes registers 0x15 to 0x17. A value of 0 copies apsconfig[0..2],
        /// which needs at least three entries. Any other value writes 6 - PhaseNum into both
        /// nibbles of each register, so PhaseNum 4 gives 0x22.
        /// </summary>
        public void setPhase(byte slv, int PhaseNum, List<byte> apsconfig) 
        {
            CurrentSetPhase = PhaseNum;
            
            switch (PhaseNum)
            {
                case 0: // Auto Phase    
                    for (int i = 21; i <= 23; i++)
                        Class_MSISMBService.ByteWrite(slv, i, apsconfig[i - 21]);
                    break;
                default:    // Fix Phase                
                    for (int i = 21; i <= 23; i++)
                        Class_MSISMBService.ByteWrite(slv, i, ((6 - PhaseNum) << 4) + ((6 - PhaseNum))); 
                    break;
            }
        }

        /// <summary>
        /// Compares the sum of all apsconfig entries with the sum of registers 0x15 to 0x17 and
        /// stores the match in bIsAutoPhase. Only the totals are compared. The method returns true
        /// whatever the outcome.
        /// </summary>
        public bool checkCPUAutoPhase(byte slv, List<byte> apsconfig)
        {
            int TotalPhase = 0;
            for (int i = 0; i < apsconfig.Count(); i++)
                TotalPhase += apsconfig[i];

            int result = 0;
            for (int i = 21; i <= 23; i++)
            {
                byte value = (byte)Class_MSISMBService.ByteRead(slv, i);
                result += value;
            }

            bIsAutoPhase = (result == TotalPhase);
            return true;
        }

        /// <summary>
        /// Returns -1 when MISC2 bit 0x04 is clear. When MISC2 is at least 0x05 (a numeric
        /// comparison, not a bit test) and S_VSET is 0xFF, the result is 152000 plus 500 per S_LS1
        /// step, mirroring setGPUVoltage's upper range. Otherwise S_VSET minus 121 indexes
        /// VGPUTable, so 123 gives 86000.
        /// </summary>
        public long getGPUVoltage(byte slv)
        {
            byte _39H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);
            byte mstVreg = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.S_VSET);

            if ((_39H & (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE) == 0)
                return -1;

            long ret;
            if (_39H >= 0x05 && mstVreg == 0xFF)
            {
                byte lsVreg = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.S_LS1);
                ret = lsVreg * 500 + 152000;
            }
            else 
                ret = getVGPUVolt(mstVreg - (byte)COMMAND.VGPU_OFFSET_MIN);
                
            return ret < 1 ? -1 : ret;
        }
    
        public void setGPUVoltage(byte slv, long Volt)
        {
            // VGPUTable index plus 121: 86000 gives 123, and a voltage missing from the table
            // yields 120.
            int vid = getVGPUReg(Volt) + (byte)COMMAND.VGPU_OFFSET_MIN; //121 = 85000
            byte _39H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);
            byte _40H = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.ENABLE);

            // -1 overwrites all of MISC2 with 0x23, not just masked bits, when GPU bit 0x04 is
            // set. It then returns without touching S_VSET.
            if (Volt == -1)
            {
                if ((_39H & (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE) != 0)
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, 0x23);
                return;
            }

            // Above 152000, integer division drops any remainder below 500, so 153200 gives 2
            // steps, written to S_LS1 and S_LS0. S_VSET becomes 0xFF and MISC2 gains bits 0x05,
            // the pair getGPUVoltage tests before reading S_LS1 back.
            if (Volt > (152000))
            {
                int LS = ((int)Volt - 152000) / 500;
                Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_VSET, 0xFF); //255
                Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_LS1, LS);
                Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_LS0, LS);
                Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, _39H | 0x05);
                Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, _40H | 0x03);
            }
            else
            {
                // Within table range, the code goes straight into S_VSET, and only bit 0x04 of
                // MISC2 is added if it is missing.
                Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_VSET, vid);
                if ((_39H & (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE) == 0)
                {
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, _39H | (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE);
                }
            }
        }
    }
}
