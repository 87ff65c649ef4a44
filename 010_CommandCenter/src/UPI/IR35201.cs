/*
 * Reads and writes a 9-bit voltage code for two domains through the SMBus service. The code's low
 * bit sits in register 0xe5, at bit 7 for domain 0 and bit 6 for domain 1, and the upper eight
 * bits sit in 0xe3 or 0xe4. A value converts as (code + 1) * 625. setVolReg inverts that and
 * changes only its own domain's bit in 0xe5.
 */
using System.Windows.Forms;
using CommandCenter.Class;

namespace CommandCenter.UPI
{
    public class IR35201
    {
        private Class_MSISMBService Class_MSISMBService = null;

        /// <summary>
        /// The controller the boards pass as slv; the value only names it.
        /// </summary>
        public static class COMMAND_CONTROL
        {
            public const byte VOUT_COMMAND = 0x21;
        }

        

        public IR35201(CommandCenter.Class.Class_MSISMBService MSISMBService)
        {

            Class_MSISMBService = MSISMBService;

        }

        /// <summary>
        /// Rebuilds the code from both registers. For example, 0xe3 = 0x80 with bit 7 of 0xe5 set
        /// gives (128 &lt;&lt; 1) | 1 = 257, and (257 + 1) * 625 = 161250. A zero code, or a Domain
        /// other than 0 or 1, returns -1.
        /// </summary>
        public long getVolReg(byte slv, int Domain)
        {
            int intVCORE = -1;
            if (Domain == 0)
            {
                byte data1 = (byte)Class_MSISMBService.ByteRead(slv, 0xe5);
                byte data8 = (byte)Class_MSISMBService.ByteRead(slv, 0xe3);
                intVCORE = (data8 << 1) | ((data1 & 0x80) >> 7);
                if (intVCORE == 0) intVCORE = -1;
                else intVCORE = (intVCORE + 1) * 625;
            }
            else if (Domain == 1)
            {

                byte data1 = (byte)Class_MSISMBService.ByteRead(slv, 0xe5);
                byte data8 = (byte)Class_MSISMBService.ByteRead(slv, 0xe4);
                intVCORE = (data8 << 1) | ((data1 & 0x40) >> 6);
                if (intVCORE == 0) intVCORE = -1;
                else intVCORE = (intVCORE + 1) * 625;
            }
            return intVCORE;
        }

        /// <summary>
        /// Inverts getVolReg: 161250 / 625 = 258, minus 1 gives 257. The low bit 1 goes into 0xe5
        /// and 257 &gt;&gt; 1 = 128 goes into 0xe3. A negative ivalue writes code 0. Any Domain
        /// other than 0 or 1 writes nothing.
        /// </summary>
        public void setVolReg(byte slv, int ivalue, int Domain)
        {
            int intVCOREDAC = 0;
            if (Domain == 0)
            {
                if (ivalue > -1) {
                    intVCOREDAC = (ivalue) / 625;
                    intVCOREDAC--;
                }

                // 0xe5 is read and masked before writing, so the other domain's low bit is kept.
                byte data0 = (byte)Class_MSISMBService.ByteRead(slv, 0xe5);
                byte data11 = (byte)((intVCOREDAC & 0x1) << 7);
                data0 = (byte)((data0 & 0x7f) | data11);
                byte data88 = (byte)((intVCOREDAC & 0x1fe) >> 1);
                
                Class_MSISMBService.ByteWrite(slv, 0xe5, data0);
                Class_MSISMBService.ByteWrite(slv, 0xe3, data88);
            }
            else if (Domain == 1)
            {
                if (ivalue > -1)
                {
                    intVCOREDAC = (ivalue) / 625;
                    intVCOREDAC--;
                }
                byte data0 = (byte)Class_MSISMBService.ByteRead(slv, 0xe5);
                byte data11 = (byte)((intVCOREDAC & 0x1) << 6);
                data0 = (byte)((data0 & 0xbf) | data11);
                byte data88 = (byte)((intVCOREDAC & 0x1fe) >> 1);

                Class_MSISMBService.ByteWrite(slv, 0xe5, data0);
                Class_MSISMBService.ByteWrite(slv, 0xe4, data88);
            }
        }
    }
}
