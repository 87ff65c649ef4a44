using System;
using System.Collections.Generic;
using Microsoft.Win32;
using CommandCenter.Common;

namespace CommandCenter.Class
{
    /// <summary>
    /// Client of the CPU service (MSICPU_CC): requests go into MSICPU.cfg, the service is
    /// signalled, and answers are read back from HKLM\Software\PELRAVEL\MSICPU_CC.
    /// </summary>
    public class Class_MSICPUService : IDisposable
    {
        public void Dispose() { }
    }
}
