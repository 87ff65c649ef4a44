// MotherboardDevice: the system fan numbers the advanced fan window passes to the board; they are the
// board's own SYSTEMINFOR fan numbers.
namespace CommandCenter.MB
{
    public enum MotherboardDevice
    {
        SYS_FAN1 = Mainboard.SYSTEMINFOR.SysFan1,
        SYS_FAN2 = Mainboard.SYSTEMINFOR.SysFan2,
        SYS_FAN3 = Mainboard.SYSTEMINFOR.SysFan3,
        SYS_FAN4 = Mainboard.SYSTEMINFOR.SysFan4,
        SYS_FAN5 = Mainboard.SYSTEMINFOR.SysFan5,
        SYS_FAN6 = Mainboard.SYSTEMINFOR.SysFan6,
        SYS_FAN7 = Mainboard.SYSTEMINFOR.SysFan7,
        SYS_FAN8 = Mainboard.SYSTEMINFOR.SysFan8
    }
}
