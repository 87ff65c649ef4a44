using System;
using System.Collections.Generic;

namespace CommandCenter.CPU.Intel.HaswellCPU
{
    class HaswellCPU : CPU
    {
        private Class.Class_MSICPUService Class_MSICPUService = null;

        private Class.Class_PELRAVELCommService Class_PELRAVELCommService = null;

        public HaswellCPU(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService)
        {
            this.Class_PELRAVELCommService = PELRAVELCommService;
            this.Class_MSICPUService = MSICPUService;
        }
    }
}
