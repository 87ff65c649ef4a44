using System;
using System.Collections.Generic;

namespace CommandCenter.CPU.AMD.FM2.FM2CPU
{
    class FM2CPU : CPU
    {
        private Class.Class_MSICPUService Class_MSICPUService = null;

        private Class.Class_PELRAVELCommService Class_PELRAVELCommService = null;

        public FM2CPU(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService, string MBID, string MBVer, string Chipset)
        {
            this.Class_PELRAVELCommService = PELRAVELCommService;
            this.Class_MSICPUService = MSICPUService;
        }
    }
}
