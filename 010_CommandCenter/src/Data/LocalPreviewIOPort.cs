using QUALETRO.Types;
using CommandCenter.Services;

namespace CommandCenter.Data
{
    /// <summary>
    /// Describes a local preview port through IIOPortInfo. It differs from GenericIOPort by
    /// carrying a mutable IsInInput flag instead of a direction.
    /// </summary>
    public class LocalPreviewIOPort : IIOPortInfo
    {
        IModule module;
        int portIndex;
        string portName;
        bool isSignalPresent;
        bool isInInput;

        /// <summary>
        /// The module and index are fixed here. Name, signal presence and IsInInput can be changed
        /// later through their setters.
        /// </summary>
        public LocalPreviewIOPort(IModule module, int portIndex, string portName, bool isSignalPresent, bool isInInput)
        {
            this.module = module;
            this.portIndex = portIndex;
            this.portName = portName;
            this.isSignalPresent = isSignalPresent;
            this.isInInput = isInInput;
        }

        public IModule Module
        {
            get
            {
                return module;
            }
        }

        public string PortName
        {
            set
            {
                portName = value;
            }
            get
            {
                return portName;
            }
        }

        public int PortIndex
        {
            get 
            {
                return portIndex;
            }
        }

        public bool IsSignalPresent
        {
            set
            {
                isSignalPresent = value;
            }
            get
            {
                return isSignalPresent;
            }
        }

        /// <summary>
        /// Always true: no check is made against the module or the port.
        /// </summary>
        public bool IsAudioFrequencyFullyCompatible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Always true: this port type cannot report itself disabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A plain flag with no notification, so readers see changes only when they query it again.
        /// </summary>
        public bool IsInInput
        {
            set
            {
                isInInput = value;
            }
            get
            {
                return isInInput;
            }
        }
    }
}
