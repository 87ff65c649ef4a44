namespace CommandCenter.CPU.AMD.FM2.FM2CPU
{
    /// <summary>
    /// FM2 (APU) tables: built as AM3's are, from the values the CPU service stored at start; the chipset is the one the
    /// board named.
    /// </summary>
    class FM2CPU : AM3.AM3CPU.AM3CPU
    {
        public FM2CPU(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService, string MBID, string MBVer, string Chipset)
            : base(PELRAVELCommService, MSICPUService, MBID, MBVer, Chipset)
        {
        }
    }
}
