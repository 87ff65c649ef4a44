/*
 * Gives each sampling format its own power-of-two bit, from 1 for 22050 Hz stereo to 4096 for Aux,
 * leaving 0 for Unknown.
 */
namespace QUALETRO.Types;

public enum AudioSamplingFormat
{
    Unknown = 0,
    SampleAt16BitStereo22050Hz = 1,
    SampleAt16BitStereo24000Hz = 2,
    SampleAt16BitStereo32000Hz = 4,
    SampleAt16BitStereo44100Hz = 8,
    SampleAt16BitStereo48000Hz = 16,
    SampleAt16BitStereo88200Hz = 32,
    SampleAt16BitStereo96000Hz = 64,
    SampleAt16BitStereo176400Hz = 128,
    SampleAt16BitStereo192000Hz = 256,
    SampleAt16Bit8Ch48000Hz = 512,
    SampleAt16Bit16Ch48000Hz = 1024,
    /// <summary>24-bit linear PCM, stereo, 48 kHz.</summary>
    L24 = 2048,
    Aux = 4096,
}
