/*
 * Reads and sets the core rail and a second rail of a controller over SMBus through
 * Class_MSISMBService; the second rail uses the S-prefixed registers through getGPUVoltage and
 * setVccGT. Codes 0-255 map to 152000 - 500 × (255 - code), and SVIDTable continues past 255 up to
 * 215500 so setters can express values above 152000. Such values are written as code 255 plus an
 * offset register counted in steps of 500, with the offset-enable bits set, and the getters add
 * that offset back when Misc2 bit 5 is set. Each setter also rewrites the upper nibble of an
 * IICLL0 register, to 0x8 for -1 and 0x3 otherwise, keeping the lower nibble.
 */
using System;
using System.Collections.Generic;

using CommandCenter.Class;

namespace CommandCenter.UPI
{
    public class uP9506
    {
        /// <summary>
        /// SMBus address of the controller (the 0x8A the other boards pass).
        /// </summary>
        public static class I2CII_INDEX
        {
            public const int TPS = 0x8A;
        }

        // VID table contains each VID code and its defined voltage level.
        List<long> SVIDTable;

        // SMBuse communication class
        Class_MSISMBService Class_MSISMBService = null;

        /// <summary>
        /// En values are OR masks and Dis values are their complements for AND. VDAC_And_Offset_En
        /// covers Misc1 bits 4 and 6, and Offset_Enable_Control_En is Misc2 bit 5.
        /// </summary>
        enum COMMAND : int
        {
            Offset_Control_En = 0x10,       // SMBus command 21 bit 4       0001 0000
            Offset_Enable_Control_En = 0x20,    // SMBus command 30 bit 5       0010 0000
            IICLL0_Load_Setting_En = 0x30,  // SMBus command 13             0011 0000
            VDAC_Control_En = 0x40,        // SMBus command 29 bit 6            0100 0000
            VDAC_And_Offset_En = 0x50,     // SMBus command 29 bit 4&6          0101 0000
            Offset_Control_Dis = 0xEF,       //                                  1110 1111
            Offset_Enable_Control_Dis = 0xDF,    //                              1101 1111
            VDAC_And_Offset_Dis = 0xAF,         //                              1010 1111
            Full_Offset_Dis = 0x7F              //                              0111 1111
        };

        /// <summary>
        /// Misc1/Misc2 and SMisc1/SMisc2 are adjacent, so the setters read each pair with one
        /// ContinuedByteRead.
        /// </summary>
        enum uP9506_REG : int
        {
            VOFS0 = 0x07,
            LCHVID = 0x15,
            IICLL0 = 0x0D,
            Misc1 = 0x1D,
            Misc2 = 0x1E,

            SVOFS0 = 0x29,
            SIICLL0 = 0x2B,
            SLCHVID = 0x30,
            SMisc1 = 0x36,
            SMisc2 = 0x37,
        };

        /// <summary>
        /// Returns the text before the first ';' and removes that text and the ';' from mName. The
        /// string must contain a ';', or Substring throws.
        /// </summary>
        private string GetFirstDDR(ref string mName)
        {
            int pos = mName.IndexOf(";");
            string firstName = "";
            firstName = mName.Substring(0, mName.IndexOf(";"));
            mName = mName.Remove(0, pos + 1);
            return firstName;
        }

        public uP9506(Class_MSISMBService MSISMBService)
        {
            Class_MSISMBService = MSISMBService;
            SVIDTable = new List<long>();
            this.buildSVIDTable();
        }

        ~uP9506()
        {

        }


        //Build VR12 VID table
        public void buildSVIDTable()
        {
            long Volt;
            for (int i = 0; i <= 255; i++)
            {
                Volt = 152000 - (500 * (255 - i));
                SVIDTable.Add(Volt);
            }

            for (int i = 1; i <= 127; i++)
            {
                Volt = 152000 + (500 * i);
                SVIDTable.Add(Volt);
            }
        }

        //Convert VID to Voltage for SVID
        public long getSVIDVoltage(byte vol)
        {
            // vol is a byte, so this covers codes 0-255 only, with a top value of 152000 at code
            // 255; for example, 251 gives 150000.
            long Volt = 152000 - 500 * (255 - vol);
            return Volt;
        }

        public long getVCoreVoltage(int slv)
        {
            byte rdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.Misc1);
            byte wdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.Misc2);

            // Returns -1 only when Misc1 bits 4 and 6 and Misc2 bit 5 are all clear. LCHVID
            // is read, and VOFS0 is added when the Misc2 offset enable is set.
            if (((rdata & (byte)COMMAND.VDAC_And_Offset_En) >> 4 == 0) && ((wdata & (byte)COMMAND.Offset_Enable_Control_En) >> 5 == 0))
                return -1;    // SVID Mode Only now

            byte VSET = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.LCHVID);
            long Volt = getSVIDVoltage(VSET);
            // For example, LCHVID 255 with VOFS0 4 gives 152000 + 2000 = 154000, which is how
            // setVCore writes that value.
            if ((wdata & (byte)COMMAND.Offset_Enable_Control_En) != 0)
                Volt += 500 * (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.VOFS0);

            return Volt;
        }

        //Set VCore voltage
        // Write slave address (define by user) , VID Load command , CPU VID code
        public void setVCore(int slv, long Volt)
        {
            // temp selects the case: values up to 152000 use LCHVID alone, and values above it use
            // LCHVID 255 plus VOFS0.
            long temp = Volt - 152000;
            string d = Class_MSISMBService.ContinuedByteRead(slv, (int)uP9506_REG.Misc1, (int)uP9506_REG.Misc2, 1);
            byte rdata = System.Convert.ToByte(GetFirstDDR(ref d));
            // The ';' reply is split so that rdata holds the first field, used as Misc1, and wdata
            // holds the second, used as Misc2.
            byte wdata = System.Convert.ToByte(GetFirstDDR(ref d));
            byte IICLL0;

            // For -1, Misc1 bits 4 and 6 and Misc2 bit 5 are cleared, VOFS0 is zeroed, and the
            // IICLL0 upper nibble becomes 0x8; for example, 0x37 becomes 0x87.
            if (Volt == -1)
            {
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.Misc1, (rdata & (byte)COMMAND.VDAC_And_Offset_Dis));  // 1010 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.Misc2, (wdata & (byte)COMMAND.Offset_Enable_Control_Dis)); // 1101 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.VOFS0, 0x00);            // 0x07 Offset 0

                IICLL0 = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.IICLL0);
                IICLL0 &= 0x0F;
                IICLL0 |= 0x80;                 // 1000 0000
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.IICLL0, IICLL0);       // 0x0D
            }
            else
            {
                if (temp <= 0)
                {
                    // Misc1 ends with bit 4 clear and bit 6 set, and Misc2 bit 5 is cleared.
                    // LCHVID gets the code (150000 gives 251), VOFS0 is zeroed, and the IICLL0
                    // upper nibble becomes 0x3, so 0x87 becomes 0x37.
                    rdata &= (byte)COMMAND.VDAC_And_Offset_Dis;    // vdac en,offset disable
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.Misc2, (wdata & (byte)COMMAND.Offset_Enable_Control_Dis)); // offset Auto

                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.LCHVID, SVIDTable.IndexOf(Volt));
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.Misc1, (rdata | (byte)COMMAND.VDAC_Control_En));    // 0100 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.VOFS0, 0x00);            // 0x07 Offset 0

                    IICLL0 = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.IICLL0);
                    IICLL0 &= 0x0F;
                    IICLL0 |= 0x30;                 // 0011 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.IICLL0, IICLL0);       // 0x0D 0011 0000
                }
                else
                {
                    // Sets Misc1 bits 4 and 6 and Misc2 bit 5 before writing LCHVID 255 and the
                    // offset. For example, 154000 is index 259, so VOFS0 gets 259 - 255 = 4.
                    rdata = (byte)(rdata | (byte)COMMAND.VDAC_And_Offset_En);  // vdac en,offset en
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.Misc1, rdata);  // 0101 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.Misc2, (byte)(wdata | (byte)COMMAND.Offset_Enable_Control_En));  // 0010 0000

                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.LCHVID, 255);
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.VOFS0, SVIDTable.IndexOf(Volt) - SVIDTable.IndexOf(152000));       // 0x07 152V - ? offset

                    IICLL0 = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.IICLL0);
                    IICLL0 &= 0x0F;
                    IICLL0 |= 0x30;                 // 0011 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.IICLL0, IICLL0);       // 0x0D 0011 0000
                }
            }
        }

        /// <summary>
        /// Same check and read-back as getVCoreVoltage, using SMisc1, SMisc2, SLCHVID and SVOFS0.
        /// </summary>
        public long getGPUVoltage(int slv)
        {
            byte rdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.SMisc1);
            byte wdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.SMisc2);

            if (((rdata & (byte)COMMAND.VDAC_And_Offset_En) >> 4 == 0) && ((wdata & (byte)COMMAND.Offset_Enable_Control_En) >> 5 == 0))
                return -1;    // SVID Mode Only now

            byte VSET = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.SLCHVID);
            long Volt = getSVIDVoltage(VSET);
            if ((wdata & (byte)COMMAND.Offset_Enable_Control_En) != 0)
                Volt += 500 * (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.SVOFS0);

            return Volt;
        }

        //Set VccGT voltage
        // Write slave address (define by user) , VID Load command , CPU VID code
        public void setVccGT(byte slv, long Volt)
        {
            // Follows setVCore step for step on the S registers and SIICLL0. slv is a byte here,
            // while the other methods of this class take an int.
            long temp = Volt - 152000;
            string d = Class_MSISMBService.ContinuedByteRead(slv, (int)uP9506_REG.SMisc1, (int)uP9506_REG.SMisc2, 1);
            byte rdata = System.Convert.ToByte(GetFirstDDR(ref d));
            byte wdata = System.Convert.ToByte(GetFirstDDR(ref d));

            byte IICLL0;

            if (Volt == -1)
            {
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SMisc1, (rdata & (byte)COMMAND.VDAC_And_Offset_Dis));  // 1010 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SMisc2, (wdata & (byte)COMMAND.Offset_Enable_Control_Dis)); // 1101 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SVOFS0, 0x00);            // 0x29 Offset 0
                
                IICLL0 = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.SIICLL0);
                IICLL0 &= 0x0F;
                IICLL0 |= 0x80;                 // 1000 0000
                Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SIICLL0, IICLL0);       // 0x2B
            }
            else
            {
                if (temp <= 0)
                {
                    rdata &= (byte)COMMAND.VDAC_And_Offset_Dis;    // vdac en,offset disable
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SMisc2, (wdata & (byte)COMMAND.Offset_Enable_Control_Dis)); // offset Auto

                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SLCHVID, SVIDTable.IndexOf(Volt));
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SMisc1, (rdata | (byte)COMMAND.VDAC_Control_En));    // 0100 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SVOFS0, 0x00);            // 0x29 Offset 0

                    IICLL0 = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.SIICLL0);
                    IICLL0 &= 0x0F;
                    IICLL0 |= 0x30;                 // 0011 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SIICLL0, IICLL0);       // 0x2B 0011 0000
                }
                else
                {
                    rdata = (byte)(rdata | (byte)COMMAND.VDAC_And_Offset_En);  // vdac en,offset en
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SMisc1, rdata);  // 0101 0000 
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SMisc2, (byte)(wdata | (byte)COMMAND.Offset_Enable_Control_En));  // 0010 0000

                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SLCHVID, 255);
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SVOFS0, SVIDTable.IndexOf(Volt) - SVIDTable.IndexOf(152000));       // 0x29 152V - ? offset

                    IICLL0 = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9506_REG.SIICLL0);
                    IICLL0 &= 0x0F;
                    IICLL0 |= 0x30;                 // 0011 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9506_REG.SIICLL0, IICLL0);       // 0x2B 0011 0000
                }
            }
        }
    }
}
