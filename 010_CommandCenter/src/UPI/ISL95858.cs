/*
 * Drives two regulator rails, VRA (Domain 0) and VRB (Domain 1), through the SMBus service. Each
 * method first copies its rail's register addresses into shared fields, so a Domain other than 0
 * or 1 reuses the addresses left by the previous call. A voltage is readable only while bit 1 of
 * the lock register is set. setVolReg sets that bit when programming a value and clears the whole
 * register when given a value of 0 or less.
 */
using System.Windows.Forms;
using CommandCenter.Class;

namespace CommandCenter.UPI
{
    public class ISL95858
    {
        private enum COMMAND
        {
            //VRA
            ISL95858_READ_VOUT_VRA_REG = 0xD3, //VCCSA
            ISL95858_READ_IOUT_VRA_REG = 0xD4,
            //VRB
            ISL95858_READ_VOUT_VRB_REG = 0xD6, //VCCIO
            ISL95858_READ_IOUT_VRB_REG = 0xD7,
            ISL95858_SET_OV_REG = 0xD8,//VRA & VRB
            // VRA
            ISL95858_SET_SVID_LOCK_VRA_REG = 0xD9,
            ISL95858_SET_VID_VRA_REG = 0xDE, //VCCSA
            ISL95858_SET_OFFSET_VRA_REG = 0xE0,
            //VRB
            ISL95858_SET_SVID_LOCK_VRB_REG = 0xDA,
            ISL95858_SET_VID_VRB_REG = 0xE2, //VCCIO
            ISL95858_SET_OFFSET_VRB_REG = 0xE3,
        }

        private int Data8 = 0;
        private int SetSVIDLockReg = 0;
        private int SetVIDReg = 0;
        private int SetOffsetReg = 0;
        private int RegSetting = 0;
        private int VoltageOverride = 0;
        private int VoltageOffset = 0;
        private int Vout = 0;
        private int DataV = 0;
        private int Iout = 0;
        private int DataI = 0;

        private Class_MSISMBService Class_MSISMBService = null;

        

        public ISL95858(CommandCenter.Class.Class_MSISMBService MSISMBService)
        {

            Class_MSISMBService = MSISMBService;

        }

        /// <summary>
        /// Returns -1 unless bit 1 of the lock register is set. Otherwise it returns (VID * 5 + 245
        /// + offset * 5) * 100. For example, VID 55 with offset 0 gives (275 + 245) * 100 = 52000.
        /// </summary>
        public long getVolReg(int slv = 0x80, int Domain = 0)
        {
            int ivalue = -1;
            if (Domain == 0) {
                SetSVIDLockReg = (int)COMMAND.ISL95858_SET_SVID_LOCK_VRA_REG;
                SetVIDReg = (int)COMMAND.ISL95858_SET_VID_VRA_REG;
                SetOffsetReg = (int)COMMAND.ISL95858_SET_OFFSET_VRA_REG;
            } else if (Domain == 1) {
                SetSVIDLockReg = (int)COMMAND.ISL95858_SET_SVID_LOCK_VRB_REG;
                SetVIDReg = (int)COMMAND.ISL95858_SET_VID_VRB_REG;
                SetOffsetReg = (int)COMMAND.ISL95858_SET_OFFSET_VRB_REG;
            }
            Data8 = Class_MSISMBService.ByteRead(slv, SetSVIDLockReg);
            if ((Data8 & 0x02) >> 1 == 1) {
                Data8 = Class_MSISMBService.ByteRead(slv, SetVIDReg);
                VoltageOverride = Data8 * 5 + 245;
                Data8 = Class_MSISMBService.ByteRead(slv, SetOffsetReg);
                VoltageOffset = Data8 * 5;
                ivalue = (VoltageOverride + VoltageOffset) * 100;
            }
            return ivalue;
        }

        /// <summary>
        /// For ivalue &gt; 0, divides by 100 and splits the result into a VID part capped at 1520
        /// plus an offset for the rest. For example, 160000 becomes 1600, giving VID register (1520
        /// - 245) / 5 = 255 and offset register 80 / 5 = 16. Each register is written only when its
        /// current content differs.
        /// </summary>
        public void setVolReg(int slv, int ivalue, int Domain = 0)
        {
            if (Domain == 0)
            {
                SetSVIDLockReg = (int)COMMAND.ISL95858_SET_SVID_LOCK_VRA_REG;
                SetVIDReg = (int)COMMAND.ISL95858_SET_VID_VRA_REG;
                SetOffsetReg = (int)COMMAND.ISL95858_SET_OFFSET_VRA_REG;
            }
            else if (Domain == 1)
            {
                SetSVIDLockReg = (int)COMMAND.ISL95858_SET_SVID_LOCK_VRB_REG;
                SetVIDReg = (int)COMMAND.ISL95858_SET_VID_VRB_REG;
                SetOffsetReg = (int)COMMAND.ISL95858_SET_OFFSET_VRB_REG;
            }
            if (ivalue > 0)
            {
                ivalue /= 100;
                VoltageOverride = ivalue > 1520 ? 1520 : ivalue;  //VCORE and VCCIO_VID (Volatile) Voltage above 1.52V is not supported
                VoltageOffset = ivalue > 1520 ? ivalue - 1520 : 0;
                //Lock the VID
                Data8 = Class_MSISMBService.ByteRead(slv, SetSVIDLockReg);
                // Bits 0 and 1 are set on top of the current lock contents, so other bits in that
                // register are kept.
                if (VoltageOverride != 0 && VoltageOverride != 65535)
                    RegSetting = Data8 | 0x03;//Enable OVERRIDE and LOCK set VID
                Class_MSISMBService.ByteWrite(slv, SetOffsetReg, 0x00);  //clr offset first for safety during VID programme
                if (Data8 != RegSetting)
                    Class_MSISMBService.ByteWrite(slv, SetSVIDLockReg, RegSetting);
                //Set to new value
                if (VoltageOverride != 0 && VoltageOverride != 65535)
                {
                    Data8 = Class_MSISMBService.ByteRead(slv, SetVIDReg);
                    RegSetting = (VoltageOverride - 245) / 5;
                    if (Data8 != RegSetting)
                        Class_MSISMBService.ByteWrite(slv, SetVIDReg, RegSetting);
                }
                // The offset was already zeroed above, so values up to 1520 end with offset 0 and
                // only the VID register carries the voltage.
                if (VoltageOffset != 0 && VoltageOffset != 65535)
                {
                    Data8 = Class_MSISMBService.ByteRead(slv, SetOffsetReg);
                    RegSetting = VoltageOffset / 5;
                    if (Data8 != RegSetting)
                        Class_MSISMBService.ByteWrite(slv, SetOffsetReg, RegSetting);
                }
            }
            else
            {
                // Clearing the lock register drops bit 1, so getVolReg returns -1 afterwards.
                Class_MSISMBService.ByteWrite(slv, SetOffsetReg, 0x00);  //clr offset first for safety during VID programme
                // Unlock VID
                Class_MSISMBService.ByteWrite(slv, SetSVIDLockReg, 0x00);

            }
        }

        /// <summary>
        /// Here Vout and Iout hold register addresses, not readings. The rail counts as present
        /// when either its voltage or its current register reads above zero.
        /// </summary>
        public bool CheckSupport(int slv = 0x80, int Domain = 0)
        {
            bool supported = false;
            if (Domain == 0)
            {
                Vout = (int)COMMAND.ISL95858_READ_VOUT_VRA_REG;
                Iout = (int)COMMAND.ISL95858_READ_IOUT_VRA_REG;
            }
            else if (Domain == 1)
            {
                Vout = (int)COMMAND.ISL95858_READ_VOUT_VRB_REG;
                Iout = (int)COMMAND.ISL95858_READ_IOUT_VRB_REG;
            }
            DataV = Class_MSISMBService.ByteRead(slv, Vout);
            DataI = Class_MSISMBService.ByteRead(slv, Iout);
            if (DataV>0 || DataI>0)
                supported = true;
            return supported;
        }
    }
}
