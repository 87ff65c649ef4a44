// SmartFanSite: where a temperature and fan speed sit on the smart-fan chart (x 0..1 for the
// temperature, y 0..1 for the speed), the mapping the CPU fan page uses for its marker.
using System.Windows;

namespace CommandCenter
{
    public static class SmartFanSite
    {
        public static Point GetSmartFanSite(int temperature, int speed)
        {
            double x = temperature * 0.016 - 0.44 + (temperature < 40 ? (40 - temperature) * 0.0075 : 0);
            return new Point(x, speed > 0 ? speed / 100.0 : 0.1);
        }
    }
}
