/*
 * Sets and reads an output voltage through three word-wide registers accessed by block read and
 * write. The target code in the low byte of 0x21 converts as (code - 1) * 10 + 200. setVolReg
 * first raises the over-voltage limit in 0xF6 and the maximum in 0xC4 if the request exceeds them,
 * then writes the target.
 */
using System.Windows.Forms;
using CommandCenter.Class;

namespace CommandCenter.UPI
{
    public class MP2940A
    {
        private enum COMMAND
        {
            MP2940A_MFR_VOUT_COMMAND_REG = 0x21,
            MP2940A_MFR_VOUT_MAX_9BIT_REG = 0xC4,
            MP2940A_MFR_VOUT_OVP_REG = 0xF6,
        }

        private int Data16 = 0;
        private int RegSetting16 = 0;
        private int OVPVolt = 0;
        private int iretern = 0;

        private Class_MSISMBService Class_MSISMBService = null;



        public MP2940A(CommandCenter.Class.Class_MSISMBService MSISMBService)
        {

            Class_MSISMBService = MSISMBService;

        }

        /// <summary>
        /// Only the low byte counts. A code of 121 gives (121 - 1) * 10 + 200 = 1400.
        /// </summary>
        public long getVolReg(byte slv)
        {
            Data16 = Class_MSISMBService.WordOfBlockRead2(slv, (int)COMMAND.MP2940A_MFR_VOUT_COMMAND_REG);
            Data16 &= 0xff;
            iretern = ((Data16 - 1) * 10) + 200;
            return iretern;
        }

        public void setVolReg(byte slv, int ivol)
        {
            // The low 7 bits of the OVP register give a limit of bits * 40 - 360. A request of
            // 1400 above it becomes (1400 + 360) / 40 = 44, a limit of exactly 1400, and the upper
            // bits are kept.
            Data16 = Class_MSISMBService.WordOfBlockRead2(slv, (int)COMMAND.MP2940A_MFR_VOUT_OVP_REG);
            RegSetting16 = Data16 & 0x7f;
            OVPVolt = (RegSetting16 * 40) - 360;
            if (ivol > OVPVolt)
            {
                RegSetting16 = ((ivol + 360) / 40) & 0x7f;
                Data16 &= 0xff80;
                Data16 |= RegSetting16;
                Class_MSISMBService.WordOfBlockWrite2(slv, (int)COMMAND.MP2940A_MFR_VOUT_OVP_REG, Data16);
            }
            Data16 = Class_MSISMBService.WordOfBlockRead2(slv, (int)COMMAND.MP2940A_MFR_VOUT_MAX_9BIT_REG);
            // Unlike the target register, the whole word is converted here, with no mask.
            RegSetting16 = ((Data16 - 1) * 10) + 200;
            if (ivol > RegSetting16)
            {
                RegSetting16 = ((ivol - 200)/ 10) + 1;
                if (Data16 != RegSetting16)
                {
                    Class_MSISMBService.WordOfBlockWrite2(slv, (int)COMMAND.MP2940A_MFR_VOUT_MAX_9BIT_REG, (int)RegSetting16);
                }
            }
            Data16 = Class_MSISMBService.WordOfBlockRead2(slv, (int)COMMAND.MP2940A_MFR_VOUT_COMMAND_REG);
            // The code for 1400 is (1400 - 200) / 10 + 1 = 121. Only the low byte is replaced, and
            // the high byte of 0x21 is kept.
            RegSetting16 = ((ivol - 200)/ 10) + 1;
            if ((Data16 & 0xff) != RegSetting16) {
                Data16 &= 0xff00;
                RegSetting16 &= 0xff;
                RegSetting16 |= Data16;
                Class_MSISMBService.WordOfBlockWrite2(slv, (int)COMMAND.MP2940A_MFR_VOUT_COMMAND_REG, RegSetting16);
            }
        }

    }
}
