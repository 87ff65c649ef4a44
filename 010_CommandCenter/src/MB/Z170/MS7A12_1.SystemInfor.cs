/*
 * Maps a numeric info code to a label or flag string for this board: fixed chip and vendor names,
 * captions for settings and sensors, and "1" for features that are present. An empty string means
 * the feature is absent, and the table, read and write methods of this class call SystemInfor with
 * a setting index and act only when the result is non-empty.
 */
namespace CommandCenter.MB.Z170
{
    using CommandCenter.Class;
    using System;

    internal partial class MS7A12_1 : Mainboard
    {
        public override string SystemInfor(int info, int index = 0)
        {
            // Any code not listed below falls through to this empty default, so it reports the
            // feature as absent.
            string str = "";
            byte num;
            switch (info)
            {
                case 0x47:
                    return "Intel";

                case 0x48:
                    return this.sMB;

                case 0x49:
                    return "Intel";

                case 0x4a:
                    return this.sMB;

                case 0x4b:
                    return "Nuvoton";

                case 0x4c:
                    return "NCT6793D";

                // Offered only when LockMailBox returns false and the last Multiplier entry equals
                // 83. When LockMailBox returns true the Multiplier table is never touched.
                // Otherwise an empty Multiplier table makes the last-entry read throw.
                case 3:
                    str = this.CPU.LockMailBox() ? "" : (this.vt.Multiplier[this.vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "");
                    break;

                case 4:
                    str = "CPU Ratio";
                    break;

                case 1:
                case 2:
                case 0x20:
                case 0x23:
                    str = "1";
                    break;

                // These captions depend on the board string in sMB containing "Z1". On other
                // boards they are empty, so the voltage tables gated on 6 and 0x11 are not built
                // either.
                case 5:
                    return (this.sMB.Contains("Z1") ? "Base Clock (MHz)" : "");

                case 6:
                    return (this.sMB.Contains("Z1") ? "CPU Core voltage" : "");

                case 7:
                    str = "SA voltage";
                    break;

                case 8:
                    str = "IO voltage";
                    break;

                case 10:
                    str = "PLL OC voltage";
                    break;

                case 11:
                    str = "DRAM voltage";
                    break;

                case 12:
                    str = "DDR VREF";
                    break;

                case 0x11:
                    return (this.sMB.Contains("Z1") ? "GT voltage" : "");

                case 0x13:
                    str = "PCH voltage";
                    break;

                case 20:
                    str = "ST PLL Voltage";
                    break;

                case 0x26:
                    return "GT voltage";

                case 0x27:
                    return "DRAM voltage";

                case 40:
                    return "CPU IO voltage";

                case 0x29:
                    return "CPU SA voltage";

                case 0x34:
                    return "CPU fan 1";

                case 0x35:
                    return "CPU fan 2";

                case 0x36:
                    return "SYS fan 1";

                case 0x37:
                    return "SYS fan 2";

                case 0x38:
                    return "SYS fan 3";

                case 0x3b:
                case 0x3d:
                    return "1";

                case 0x3c:
                    return (this.sMB.Contains("Z1") ? "1" : "");

                case 0x3f:
                    return "CPU";

                case 0x40:
                    return "System";

                case 0x41:
                    return "";

                case 0x44:
                    return "Intel";

                case 70:
                    return "Realtek";

                // Tests bit 6 of the NewFlag value: masking with 0x40 leaves 0 or 0x40, and
                // shifting by 6 gives 1 only when the bit is set. For example, 0x41 becomes 0x40,
                // then 1, which returns "1".
                case 80:
                    num = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    num = (byte) (num & 0x40);
                    return ((num >> 6) == 1) ? "1" : "";

                // Tests bit 7 of the NewBios value: a byte shifted right by 7 is 1 exactly when
                // its top bit is set, so 0x80 gives "1" and 0x7F gives "".
                case 0x51:
                    num = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    return ((num >> 7) == 1) ? "1" : "";
            }
            return str;
        }
    }
}
