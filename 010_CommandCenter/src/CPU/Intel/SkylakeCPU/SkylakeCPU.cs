namespace CommandCenter.CPU.Intel.SkylakeCPU
{
    /// <summary>
    /// Skylake and later (Kaby Lake, Coffee Lake) tables: built as Haswell's are, from the processor's own limits and the
    /// values the CPU service stored at start.
    /// </summary>
    class SkylakeCPU : HaswellCPU.HaswellCPU
    {
        public SkylakeCPU(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService)
            : base(PELRAVELCommService, MSICPUService)
        {
        }
    }
}
