using CommandCenter.Class;

namespace CommandCenter.UPI
{
    public class PV3203
    {
    }
}
