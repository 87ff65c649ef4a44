using QUALETRO.Types;
using CommandCenter.Services;

namespace CommandCenter.Data
{
    /// <summary>
    /// Stands for "all inputs": no module, index -1, name "All". Setters discard values, and a
    /// signal is always reported present.
    /// </summary>
    public class AllInputIOPort : IIOPortInfo
    {
        public IModule Module => null;

        public string? PortName
        {
            set
            {
            }
            get
            {
                return "All";
            }
        }

        public int PortIndex => -1;

        public bool IsSignalPresent
        {
            set
            {
            }
            get
            {
                return true;
            }
        }

        public bool IsAudioFrequencyFullyCompatible => true;

        public bool IsEnabled => true;
    }
}
