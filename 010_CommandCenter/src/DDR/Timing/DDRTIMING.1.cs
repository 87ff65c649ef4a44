namespace CommandCenter.DDR.Timing
{
    public partial class DDRTIMING
    {
        public class TimingItem { }
        public class TIMINGRANGE { }
        public class TIMINGX79 { }
    }
}
