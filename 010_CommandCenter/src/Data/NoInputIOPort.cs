/*
 * Placeholder port standing for "no input selected". It has no module, the name "None", index -1,
 * and always reports a present signal. Both setters discard their values, so the placeholder
 * cannot be altered.
 */
using QUALETRO.Types;
using CommandCenter.Services;

namespace CommandCenter.Data
{
    public class NoInputIOPort : IIOPortInfo
    {
        public IModule Module
        {
            get
            {
                return null;
            }
        }

        public string? PortName
        {
            set
            {
            }
            get
            {
                return "None";
            }
        }

        public int PortIndex
        {
            get
            {
                return -1;
            }
        }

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

        public bool IsAudioFrequencyFullyCompatible
        {
            get
            {
                return true;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return true;
            }
        }
    }
}
