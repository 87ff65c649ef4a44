// MOTHERBOARD_Monitor: the present sensor readings (°C and rpm) the main window's refresh
// (MainWindow.RefreshMonitor, every second) takes from the board; the pages, charts and warnings read them.
namespace CommandCenter
{
    public static class MOTHERBOARD_Monitor
    {
        public static int CPUTemp, CPUTemp2, NBTemp;
        public static int SYSTemp, SYSTemp2, SYSTemp3, SYSTemp4, SYSTemp5, SYSTemp6, SYSTemp7, SYSTemp8, SYSTemp9, SYSTemp10;
        public static int CPUFan, PUMPFan;
        public static int SYSFan1, SYSFan2, SYSFan3, SYSFan4, SYSFan5, SYSFan6, SYSFan7, SYSFan8;
    }
}
