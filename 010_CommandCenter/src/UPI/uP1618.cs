/*
 * Drives a voltage controller over SMBus. It keeps lookup lists that map register codes to
 * voltages, reads and writes the core and GPU voltage registers through Class_MSISMBService, and
 * sets or checks the phase registers, reading board phase inputs through
 * Class_PELRAVELSuperIOService. The constructor fills VR12Table and the GPU lists, and the getters
 * and setters use them to convert in both directions. Setters read the mode registers first and
 * change single bits, so bits they do not touch keep their read value unless a whole byte is
 * written. A voltage of -1 means no fixed value: setters clear the manual-mode bits, and getters
 * return -1 when those bits are clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommandCenter.Class;

namespace CommandCenter.UPI
{
    class uP1618
    {
        // VID table contains each VID code and its defined voltage level.
        List<long> VSTable;
        /// <summary>
        /// 383 entries built by buildVR12VIDCodeTable. Index 0 is 24500, index 255 is 152000, and
        /// each index above 255 adds 500, up to 215500 at index 382.
        /// </summary>
        List<long> VR12Table;
        /// <summary>
        /// Holds codes 121 to 255 in the same order as VGPUTable, so position k in both lists
        /// describes the same code.
        /// </summary>
        List<byte> VGPUSMBusTable;
        /// <summary>
        /// 135 entries from 85000 at index 0 to 152000 at index 134, in steps of 500. The index is
        /// the register code minus VGPU_OFFSET_MIN.
        /// </summary>
        List<long> VGPUTable;
        /// <summary>
        /// Holds the last PhaseNum passed to setPhase, and stays -1 until setPhase is first called.
        /// </summary>
        int CurrentSetPhase = -1;
        /// <summary>
        /// Set by checkCPUAutoPhase when the phase registers sum to the same total as the config
        /// bytes.
        /// </summary>
        bool bIsAutoPhase = false;

        // SMBuse communication class
        Class_MSISMBService Class_MSISMBService = null;

        //Super IO class, reads GPIO to get board power phase status
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;

        /// <summary>
        /// Enable values are OR masks. Each disable value is the bitwise complement of its enable
        /// and is used with AND to clear the same bits; for example, 0x50 and 0xAF both cover bits
        /// 4 and 6.
        /// </summary>
        enum COMMAND : int
        {
            ENVIDLCH = 0x40,                // Prepare for newly LCH-VID code   0100 0000
            DISVIDLCH = 0xBF,               //                                  1011 1111
            PWR_FOLLOW_SVID = 0xDF,         // PWR_FOLLOW_SVID                  1101 1111

            OPERATING_PHASE = 0x0F,         // Phases number                    0000 1111

            ENABLE_VCORE_AUTO_VOLTAGE = 0x50,  // Enable VCORE auto voltage        0101 0000
            DISABLE_VCORE_AUTO_VOLTAGE = 0xAF, // Disable VCORE auto voltage       1010 1111
            ENABLE_VCORE_VOLTAGE_OFFSET = 0x08,     // Enable VCORE VID offset          0000 1000
            DISABLE_VCORE_VOLTAGE_OFFSET = 0xF7,    // Disable VCORE VID offset         1111 0111

            ENABLE_GPU_AUTO_VOLTAGE = 0x04,    // Enable GPU auto voltage          0000 0100
            DISABLE_GPU_AUTO_VOLTAGE = 0xFB,   // Disable GPU auto voltage         1111 1011

            /// <summary>
            /// These are the lowest and highest GPU register codes. A code minus VGPU_OFFSET_MIN is
            /// the index into VGPUTable.
            /// </summary>
            VGPU_OFFSET_MIN = 0x79, //121
            VGPU_OFFSET_MAX = 0xFF  //255
        };

        /// <summary>
        /// LS5..LS0 (0x09-0x0E) and IICP45..IICP01 (0x15-0x17) are contiguous, so setVCore and
        /// setPhase loop over them by address. MISC2 and ENABLE are adjacent, so setVCore reads
        /// both with one ContinuedByteRead.
        /// </summary>
        enum uP1618_REG : int
        {
            M_OUT = 0x01,

            M_LS5_Offset = 0x09,   //VID Load Setting 5 offset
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

            S_LS1                   = 0x020,  // Slave Device VID Load Register 1
            S_LS0                   = 0x021,
            S_VSET                  = 0x023,  // Slave Device VCore Setting

            MISC2 = 0x27,
            ENABLE = 0x28,
            DROOP = 0x29
        };

        /// <summary>
        /// Returns the text before the first ';' and removes that text and the ';' from mName; for
        /// example, "80;8;" returns "80" and leaves "8;". The input must contain a ';', or
        /// Substring gets a length of -1 and throws.
        /// </summary>
        private string GetFirstDDR(ref string mName)
        {
            int pos = mName.IndexOf(";");
            string firstName = "";
            firstName = mName.Substring(0, mName.IndexOf(";"));
            mName = mName.Remove(0, pos + 1);
            return firstName;
        }

        /// <summary>
        /// Stores both services and builds the VR12 and GPU lists here, so the conversion methods
        /// work as soon as the object exists.
        /// </summary>
        public uP1618(Class_MSISMBService MSISMBService, Class_PELRAVELSuperIOService PELRAVELSuperIOService)
        {
            Class_MSISMBService = MSISMBService;
            Class_PELRAVELSuperIOService = PELRAVELSuperIOService;
            VSTable = new List<long>();
            VR12Table = new List<long>();
            VGPUSMBusTable = new List<byte>();
            VGPUTable = new List<long>();
            this.buildVR12VIDCodeTable();
        }

        ~uP1618()
        {

        }

        //Build VR12 VID table
        public void buildVR12VIDCodeTable()
        {
            long Volt;
            // In this first loop, codes 0-255 end at 152000 for code 255 and fall by 500 per code
            // below it, so code 0 is 24500.
            for (int i = 0; i <= 255; i++)
            {
                Volt = 152000 - (500 * (255 - i));
                VR12Table.Add(Volt);
            }

            // Continues above code 255: code 256 is 152500 and code 382 is 215500. setVCore writes
            // these codes as 255 plus a load offset.
            for (int i = 1; i <= 127; i++)
            {
                Volt = 152000 + (500 * i);
                VR12Table.Add(Volt);
            }

            // Fills the two GPU lists side by side: code 121 is 85000, code 131 is 90000 and code
            // 255 is 152000.
            for (int i = 121; i <= 255; i++)
            {
                VGPUSMBusTable.Add((byte)i);
                Volt = 85000 + (500 * (i - 121));
                VGPUTable.Add(Volt);
            }
        }

        public void buildVSTable()
        {
        }

        /// <summary>
        /// Appends to vol for a selection list: first -1, the value the setters treat as no fixed
        /// voltage, then 80000 upward in steps of 500 until the value equals the maximum. A
        /// MaxVcore of 0 selects 180000, which gives 202 entries. The loop ends only on an exact
        /// match, so the maximum must be 80000 plus a multiple of 500.
        /// </summary>
        public void BuildVcoreTable(ref List<long>vol, bool bNew = false,int MaxVcore = 0)
        {
            long _MaxVcore = Convert.ToBoolean(MaxVcore) ? MaxVcore : 180000;
            long Volt = 0;
            int i = 0;
            vol.Add(-1);
            do
            {
                Volt = 80000 + (500 * i);
                vol.Add(Volt);
                i++;
            } while (Volt != _MaxVcore);
        }

        /// <summary>
        /// Follows the same pattern starting from the minimum, with 0 standing for 85000 and
        /// 180000; the defaults give -1 plus 191 values. The maximum must be reachable from the
        /// minimum in steps of 500 for the loop to stop.
        /// </summary>
        public void BuildGPUVoltageTable(ref List<long> vol, int MaxGPUVol = 0, int MinGPUVol = 0)
        {
            long _MinVol = Convert.ToBoolean(MinGPUVol) ? MinGPUVol : 85000;
            long _MaxVol = Convert.ToBoolean(MaxGPUVol) ? MaxGPUVol : 180000;
            long Volt = 0;
            int i = 0;
            vol.Add(-1);
            do
            {
                Volt = _MinVol + (500 * i);
                vol.Add(Volt);
                i++;
            }while(Volt != _MaxVol);
        }

        //Convert VID to Voltage for SVID
        public long getVSVolt(int VID)
        {
            if (VID > VSTable.Count() || VID < 0)
                VID = 0;
            return VSTable[VID];
        }

        //Convert VID to Voltage for VR12
        public long getVR12Volt(int VID)
        {
            // A negative VID, or one greater than the count, is replaced by 0, so the result is
            // VR12Table[0], which is 24500.
            if (VID > VR12Table.Count() || VID < 0)
                VID = 0;
            return VR12Table[VID];
        }

        public long getVGPUVolt(int VID)
        {
            // A negative VID, or one greater than the count, is replaced by 0 and gives 85000.
            if (VID > VGPUTable.Count() || VID < 0)
                VID = 0;
            return VGPUTable[VID];
        }

        //Convert Voltage to VID for SVID
        public int getVSVoltReg(long Volt)
        {
            int result = VSTable.IndexOf(Volt);
            return result - VSTable.IndexOf(80000);
        }

        public int getVGPUReg(long Volt)
        {
            // VGPUTable starts at 85000, so the subtraction is 0 and the result is the plain
            // index; for example, 90000 gives 10. A value off the 500 grid gives -1.
            int result = VGPUTable.IndexOf(Volt);
            return result - VGPUTable.IndexOf(85000);
        }


        //Convert Voltage to VID for VR12
        public int getVR12VoltReg(long Volt)
        {
            // Returns the list index as the code: 152000 gives 255, 100000 gives 151 and 154000
            // gives 259. A value not in the list gives -1.
            int result = VR12Table.IndexOf(Volt);
            return result;
        }

        /// <summary>
        /// Returns the raw MISC2 byte without masking any bit.
        /// </summary>
        public byte PWRFollowSVID(byte slv)
        {
            byte rdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);
            return rdata;
        }

        /// <summary>
        /// Reads back the core voltage set by setVCore. MISC2 bits 4 and 6 and ENABLE bit 3 are the
        /// manual-mode flags, and when all of them are clear it returns -1.
        /// </summary>
        public long getVCoreOffset(byte slv,int offset = 0)
        {
            byte _mode = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);
            byte _offset = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.ENABLE);

            if ((_mode & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) == 0 && (_offset & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) == 0)
                return -1;    // SVID Mode Only now
            // Keeps only bit 3, so the VOFS term below is added only when the offset enable is
            // set.
            _offset &= (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET;   // 1 is enabled by + , 0 is disabled by -

            byte VSET = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.M_VSET);
            byte VOFS = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.M_LS0_Offset);

            // The code is M_VSET minus the caller's offset plus LS0 when the offset is enabled,
            // which undoes setVCore adding the offset. For example, M_VSET 255, LS0 4 and offset 0
            // give code 259, which is 154000.
            long Volt = getVR12Volt(VSET - offset + (Convert.ToBoolean(_offset) ? 1 : 0) * VOFS);

            return Volt >= 1 ? Volt : -1;
        }

        //Set VCore voltage
        public void setVCore(byte slv, long Volt,int offset = 0,int DisabledGPU = 0)
        {
            // This is the code for Volt plus the caller's offset; for example, 154000 with offset
            // 0 gives 259.
            int Vol = getVR12VoltReg(Volt) + offset;
            // The reply is split on ';': the first field becomes rdata and the second becomes
            // wdata, and these are used below as MISC2 and ENABLE.
            string d = Class_MSISMBService.ContinuedByteRead(slv, (int)uP1618_REG.MISC2, (int)uP1618_REG.ENABLE, 1);
            byte rdata = System.Convert.ToByte(GetFirstDDR(ref d));
            byte wdata = System.Convert.ToByte(GetFirstDDR(ref d));

            // For -1, MISC2 bits 4 and 6 and ENABLE bit 3 are cleared when set, and all six load
            // offsets from LS5 to LS0 are zeroed.
            if (Volt == -1)
            {
                if ((rdata & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) != 0)
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, (rdata & (byte)COMMAND.DISABLE_VCORE_AUTO_VOLTAGE));  // 1010 1111

                if ((wdata & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) != 0)
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (wdata & (byte)COMMAND.DISABLE_VCORE_VOLTAGE_OFFSET)); // 1111 0111
                for (int i = (int)uP1618_REG.M_LS5_Offset; i <= (int)uP1618_REG.M_LS0_Offset; i++)
                    Class_MSISMBService.ByteWrite(slv, i, 0);
            }
            else
            {
                int mdata;
                // Codes up to 255 fit M_VSET directly: the ENABLE offset bit is cleared, the code
                // is written, MISC2 is written with bit 6 set, and the load offsets are zeroed.
                if (Vol <= 255)
                {
                    if ((wdata & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) != 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (wdata & (byte)COMMAND.DISABLE_VCORE_VOLTAGE_OFFSET));     // 1111 0111

                    mdata = (byte)(rdata |= (byte)COMMAND.ENVIDLCH);     //0100 0000
                    // M_VSET gets the new code before MISC2 is written with bit 6 set.
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.M_VSET, Vol);
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, mdata);

                    for (int i = (int)uP1618_REG.M_LS5_Offset; i <= (int)uP1618_REG.M_LS0_Offset; i++)
                        Class_MSISMBService.ByteWrite(slv, i, 0);

                    if ((rdata & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) == 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, (byte)COMMAND.ENVIDLCH);   // 0100 0000
                }
                else
                {
                    // Codes above 255 are split: M_VSET is set to 255, MISC2 bits 4 and 6 and
                    // ENABLE bit 3 are set, and each load offset gets the remainder. For example,
                    // code 259 writes 255 and offsets of 4, which getVCoreOffset reads back as
                    // 154000.
                    mdata = (byte)(rdata |= (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE | (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE);   //0101 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.M_VSET, 255);
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, mdata);

                    if ((wdata & (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET) == 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (wdata | (byte)COMMAND.ENABLE_VCORE_VOLTAGE_OFFSET));   // 0000 1000

                    for (int i = (int)uP1618_REG.M_LS5_Offset; i <= (int)uP1618_REG.M_LS0_Offset; i++)
                        Class_MSISMBService.ByteWrite(slv, i, Vol - 255);

                    if ((rdata & (byte)COMMAND.ENABLE_VCORE_AUTO_VOLTAGE) == 0)
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, (byte)COMMAND.ENVIDLCH);
                }
            }
        }

        public void FixGPUVolt(byte slv)
        {
            // Sets bits 0 and 1 of ENABLE and bits 0 and 3 of DROOP by read-modify-write, leaving
            // the other bits as read.
            byte AutoPhase = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.ENABLE);
            Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (AutoPhase | 3));
            AutoPhase = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.DROOP);
            Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.DROOP, (AutoPhase | 9));
        }

        /*************************** 
         * Phase value is 1 plus the number of phase GPIO inputs that read 1 (high voltage)
        */
        public int getPhase(byte slv)
        {
            // If each GPIO read returns 0 or 1, the result ranges from 1 to 6; for example, three
            // high inputs give 4.
            int Phase = 1;
            int CheckG56 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 1);
            int CheckG67 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 2);
            int CheckG70 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 3);
            int CheckG01 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 4);
            int CheckG12 = Class_PELRAVELSuperIOService.hw_getGPIO(4, 5);

            Phase += CheckG56 + CheckG67 + CheckG70 + CheckG01 + CheckG12;
            return Phase;
        }

        //Set to phases (from 6 to 1) and operate mode (ex: Dynamic phase or Fix phase mode)
        public void setPhase(byte slv, int PhaseNum, List<byte> apsconfig)
        {
            // PhaseNum 0 copies apsconfig[0..2] into the three phase registers, so apsconfig needs
            // at least three bytes. Any other PhaseNum writes 6 - PhaseNum into both nibbles of
            // each register: 4 gives 0x22, 6 gives 0x00 and 1 gives 0x55.
            CurrentSetPhase = PhaseNum;
            switch (PhaseNum)
            {
                case 0:
                    for (int i = (int)uP1618_REG.IICP45; i <= (int)uP1618_REG.IICP01; i++)
                        Class_MSISMBService.ByteWrite(slv, i, apsconfig[i - (int)uP1618_REG.IICP45]);
                    break;
                default:
                    for (int i = (int)uP1618_REG.IICP45; i <= (int)uP1618_REG.IICP01; i++)
                        Class_MSISMBService.ByteWrite(slv, i, ((6 - PhaseNum) << 4) + (6 - PhaseNum));
                    break;
            }
        }

        public bool checkCPUAutoPhase(byte slv, List<byte> apsconfig)
        {
            // Compares the sum of all apsconfig bytes with the sum of the three phase registers
            // and keeps the result in bIsAutoPhase; the return value is true whatever the
            // comparison gives. Only totals are compared, so registers 0x33, 0x22, 0x11 match
            // config 0x11, 0x22, 0x33.
            int check = 0;
            int retPhase = 0;

            for (int i = 0; i < apsconfig.Count(); i++)
                check += apsconfig[i];

            for (int i = (int)uP1618_REG.IICP45; i <= (int)uP1618_REG.IICP01; i++)
            {
                byte getPhase = (byte)Class_MSISMBService.ByteRead(slv, i);
                retPhase += getPhase;
            }

            bIsAutoPhase = retPhase == check ? true : false;

            return true;
        }

        public long getGPUVoltage(byte slv)
        {
            // Reads back the GPU voltage set by setGPUVoltage, and returns -1 when MISC2 bit 2 is
            // clear.
            byte _mode = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);
            byte GPUVID = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.S_VSET);

            if ((_mode & (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE) == 0)
                return -1;    // SVID Mode Only now

            long Volt = 0;

            // _mode >= 5 is a numeric test, not a bit test. With S_VSET at 255, the value comes
            // from S_LS1 in steps of 500 above 152000, as setGPUVoltage writes values over 152000;
            // for example, S_LS1 6 gives 155000.
            if (_mode >= 5 && GPUVID == 255)
            {
                byte CoreVoltage = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.S_LS1);
                Volt =  (CoreVoltage * 500) + 152000;
            }
            else
            {
                // Otherwise the code minus 121 indexes VGPUTable, so code 131 gives 90000.
                Volt = getVGPUVolt(GPUVID - (int)COMMAND.VGPU_OFFSET_MIN);
            }
            
            return Volt >= 1 ? Volt : -1;
        }

        // Write slave address (define by user) , VID Load command , GPU VID code
        public void setGPUVoltage(byte slv, long Volt)
        {
            // This is the register code for Volt; for example, 90000 gives 10 + 121 = 131.
            int Vol = getVGPUReg(Volt) + (int)COMMAND.VGPU_OFFSET_MIN;
            byte MISC2 = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.MISC2);
            byte ENABLE = (byte)Class_MSISMBService.ByteRead(slv, (int)uP1618_REG.ENABLE);
            
            if (Volt == -1)
            {
                // MISC2 is replaced by 0x23 rather than masked, so bits read earlier are not kept.
                // Because 0x23 has bit 2 clear, getGPUVoltage then returns -1.
                if ((MISC2 & (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE) != 0)
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, 0x23);  // GPU auto mode off
            }
            else
            {
                // Above 152000 the code is set to 255 and the excess goes into both S_LS registers
                // in whole steps of 500, truncated, so 155000 and 155250 both give 6. MISC2 bits 0
                // and 2 and ENABLE bits 0 and 1 are then set.
                if (Volt > 152000)
                {
                    int Gap = ((int)Volt - 152000) / 500;
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_VSET, (int)COMMAND.VGPU_OFFSET_MAX);
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_LS1, Gap);
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_LS0, Gap);

                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, (MISC2 | 5));
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.ENABLE, (ENABLE | 3));
                }
                else
                {
                    // Up to 152000 the list code is written directly and MISC2 bit 2 is set if
                    // clear; 152000 itself gives code 255.
                    Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.S_VSET, Vol);
                    if ((MISC2 & (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE) == 0)
                    {
                        Class_MSISMBService.ByteWrite(slv, (int)uP1618_REG.MISC2, (MISC2 | (byte)COMMAND.ENABLE_GPU_AUTO_VOLTAGE));   // GPU auto mode on
                    }
                }
            }
        }
    }
}
