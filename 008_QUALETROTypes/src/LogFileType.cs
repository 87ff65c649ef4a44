using System;

namespace QUALETRO.Types
{
    /// <summary>
    /// Types of log files.
    /// </summary>
    [Flags]
    public enum LogFileType
    {
        /// <summary>
        /// Flags: Log | Audit is 3 and selects both kinds.
        /// </summary>
        Uninitialized = 0x0,
        Log           = 0x1,
        Audit         = 0x2
    }
}
