/*
 * The content an output carries, labelled for display through EnumValue.
 */
using QUALETRO.Types.Extensions;
using System;

namespace QUALETRO.Types
{
    [Flags]
    public enum OutputCombination
    {
        [EnumValue("None")]
        None                = 0,

        [EnumValue("Video")]
        Video               = 1,

        [EnumValue("Audio and Video")]
        AudioAndVideo       = 2,

        [EnumValue("Audio, Video and Vanc")]
        AudioVideoAndVanc   = 3,
        /// <summary>
        /// Unlike the other values, it carries no EnumValue display label.
        /// </summary>
        VideoAndAnc = 4,
    }
}
