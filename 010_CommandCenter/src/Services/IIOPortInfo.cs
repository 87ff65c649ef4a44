/*
 * Describes one port of a module: its index, editable name and signal-present flag, plus read-only
 * enabled and audio-frequency compatibility flags.
 */
using QUALETRO.Types;
using TallaBex;

namespace CommandCenter.Services
{
    public interface IIOPortInfo
    {
        public IModule Module { get; }
        public string? PortName { get; set; }
        public int PortIndex { get; }
        public bool IsSignalPresent { get; set; }
        public bool IsAudioFrequencyFullyCompatible { get; }
        public bool IsEnabled { get; }
    }
}
