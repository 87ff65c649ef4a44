/*
 * BitrateControl starts at 1, so its default value 0 names no member; FramerateFamilyForOutput is
 * a flags enum, so Family25 | Family30M = 5.
 */
using System;

namespace CommandCenter.ViewModels
{
    public enum BitrateControl
    {
        VBR = 1,
        CBR = 2,
    }

    [Flags] public enum FramerateFamilyForOutput
    {
        Family25 = 1,
        Family30 = 2,
        Family30M = 4,
    }
}
