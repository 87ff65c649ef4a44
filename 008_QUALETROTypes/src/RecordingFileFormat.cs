using System;

namespace QUALETRO.Types
{
    /// <summary>
    /// Recording file container format.
    /// </summary>
    [Flags]
    public enum RecordingFileFormat
    {
        /// <summary>
        /// Flags: 3 selects both containers. No member is 0, so the default has no name.
        /// </summary>
        MP4 = 0x1,
        MOV = 0x2,
        MPEG2TS = 0x4,
    }
}
