/*
 * Reads and sets two voltage outputs of a controller over SMBus through Class_MSISMBService: the
 * core rail on the main registers, and a second rail on the S-prefixed copies handled by
 * getNBVoltage and setNB. Codes map to voltages by 155000 - 625 × code. The setters look this up
 * in SVIDTable, and the getters compute it directly with getSVIDVoltage. Each setter reads both
 * control registers in one call, then either clears the manual bits for -1 or writes the code and
 * sets them. The getters return -1 when both bits are clear.
 */
using System;
using System.Collections.Generic;

using CommandCenter.Class;

namespace CommandCenter.UPI
{
    public class uP9505
    {
        // VID table contains each VID code and its defined voltage level.
        List<long> SVIDTable;

        // SMBuse communication class
        Class_MSISMBService Class_MSISMBService = null;

        /// <summary>
        /// The enable values set bit 6 of Misc1 and bit 7 of Misc2, and each disable value is the
        /// complement used to clear that bit.
        /// </summary>
        enum COMMAND : int
        {
            VDAC_Control_En = 0x40,        // Prepare for newly IICLL-VID code   0100 0000      SMBus command 39
            Load_line_Control_En = 0x80,        // Vcore Active Voltage positioning   1000 0000      SMBus command 40
            VDAC_Control_Dis = 0xBF,   //                                  1011 1111
            Load_line_Control_Dis = 0x7F    //                                  0111 1111
        };

        /// <summary>
        /// Misc1/Misc2 and SMisc1/SMisc2 are adjacent pairs, so each setter reads a pair with one
        /// ContinuedByteRead.
        /// </summary>
        enum uP9505_REG : int
        {
            VOFS0           = 0x0C,
            LCHVID          = 0x20,
            Misc1           = 0x27,
            Misc2           = 0x28,

            SVOFS0          = 0x31,
            SLCHVID         = 0x3F,
            SMisc1          = 0x3C,
            SMisc2          = 0x3D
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

        public uP9505(Class_MSISMBService MSISMBService)
        {
            Class_MSISMBService = MSISMBService;
            SVIDTable = new List<long>();
            this.buildSVIDTable();
        }

        ~uP9505()
        {

        }

        public void buildSVIDTable()
        {
            long Volt;
            for (int i = 0; i <= 255; i++)
            {
                Volt = 155000 - 625 * i;
                SVIDTable.Add(Volt);
            }
        }

        //Convert VID to Voltage for SVID
        public long getSVIDVoltage(byte vol)
        {
            // Uses the same formula as SVIDTable without the lookup; for example, code 8 gives
            // 150000.
            long Volt = 155000 - 625 * vol;
            return Volt;
        }

        public long getVCoreVoltage(byte slv)
        {
            byte rdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9505_REG.Misc1);
            byte wdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9505_REG.Misc2);

            // Each shift leaves zero exactly when its bit is clear, so this returns -1 only when
            // Misc1 bit 6 and Misc2 bit 7 are both clear.
            if (((rdata & (byte)COMMAND.VDAC_Control_En) >> 4 == 0) && ((wdata & (byte)COMMAND.Load_line_Control_En) >> 7 == 0))
                return -1;    // SVID Mode Only now

            byte VSET = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9505_REG.LCHVID);
            long Volt = getSVIDVoltage(VSET);

            return Volt;
        }

        //Set VCore voltage
        // Write slave address (define by user) , VID Load command , CPU VID code
        public void setVCore(byte slv, long Volt)
        {
            // temp is zero or negative for Volt up to 155000. Higher values match neither branch
            // below, and nothing is written.
            long temp = Volt - 155000;
            // The ';' reply is split so that rdata holds the first field, used as Misc1, and wdata
            // holds the second, used as Misc2.
            string d = Class_MSISMBService.ContinuedByteRead(slv, (int)uP9505_REG.Misc1, (int)uP9505_REG.Misc2, 1);
            byte rdata = System.Convert.ToByte(GetFirstDDR(ref d));
            byte wdata = System.Convert.ToByte(GetFirstDDR(ref d));

            if (Volt == -1)
            {
                // For -1, both enable bits are cleared and 0x48 is written back to VOFS0.
                Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.Misc1, (rdata & (byte)COMMAND.VDAC_Control_Dis));  // 1011 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.Misc2, (wdata & (byte)COMMAND.Load_line_Control_Dis)); // 0111 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.VOFS0, 0x48);            // 0x0C 0100 1000 SMBus 12 , VID0 Offset 72

            }
            else
            {
                if (temp <= 0)
                {
                    // Clearing here and OR-ing below leaves Misc1 bit 6 and Misc2 bit 7 set and
                    // the other bits unchanged. Writes go in the order Misc2, LCHVID, Misc1,
                    // VOFS0, and LCHVID gets the list index; for example, 150000 gives 8.
                    rdata &= (byte)COMMAND.VDAC_Control_Dis;    // vdac control disable
                    wdata &= (byte)COMMAND.Load_line_Control_Dis;   // LoadLine control disable

                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.Misc2, (wdata | (byte)COMMAND.Load_line_Control_En));   // 1000 0000   SMBus 40 Load line control en
                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.LCHVID, SVIDTable.IndexOf(Volt));
                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.Misc1, (rdata | (byte)COMMAND.VDAC_Control_En));  // 0100 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.VOFS0, 0x48);            // 0x0C 0100 1000 SMBus 12 , VID0 Offset 72
                }
            }
        }

        /// <summary>
        /// Same check and read-back as getVCoreVoltage, using SMisc1, SMisc2 and SLCHVID.
        /// </summary>
        public long getNBVoltage(byte slv)
        {
            byte rdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9505_REG.SMisc1);
            byte wdata = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9505_REG.SMisc2);

            if (((rdata & (byte)COMMAND.VDAC_Control_En) >> 4 == 0) && ((wdata & (byte)COMMAND.Load_line_Control_En) >> 7 == 0))
                return -1;    // SVID Mode Only now

            byte VSET = (byte)Class_MSISMBService.ByteRead(slv, (int)uP9505_REG.SLCHVID);
            long Volt = getSVIDVoltage(VSET);

            return Volt;
        }

        //Set NB voltage
        // Write slave address (define by user) , VID Load command , CPU VID code
        public void setNB(byte slv, long Volt)
        {
            // Mirrors setVCore on SMisc1, SMisc2, SLCHVID and SVOFS0, with the same 155000 limit
            // above which nothing is written.
            long temp = Volt - 155000;
            string d = Class_MSISMBService.ContinuedByteRead(slv, (int)uP9505_REG.SMisc1, (int)uP9505_REG.SMisc2, 1);
            byte rdata = System.Convert.ToByte(GetFirstDDR(ref d));
            byte wdata = System.Convert.ToByte(GetFirstDDR(ref d));

            if (Volt == -1)
            {
                Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.SMisc1, (rdata & (byte)COMMAND.VDAC_Control_Dis));  // 1011 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.SMisc2, (wdata & (byte)COMMAND.Load_line_Control_Dis)); // 0111 1111
                Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.SVOFS0, 0x48);            // 0x31 0100 1000 , VID0 Offset 72
            }
            else
            {
                if (temp <= 0)
                {
                    rdata &= (byte)COMMAND.VDAC_Control_Dis;    // vdac control disable
                    wdata &= (byte)COMMAND.Load_line_Control_Dis;   // LoadLine control disable

                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.SMisc2, (wdata | (byte)COMMAND.Load_line_Control_En));   // 1000 0000   Load line control en
                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.SLCHVID, SVIDTable.IndexOf(Volt));
                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.SMisc1, (rdata | (byte)COMMAND.VDAC_Control_En));  // 0100 0000
                    Class_MSISMBService.ByteWrite(slv, (int)uP9505_REG.SVOFS0, 0x48);            // 0x31 0100 1000 , VID0 Offset 72
                }
            }
        }
    }
}
