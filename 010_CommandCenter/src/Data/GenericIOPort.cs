/*
 * Describes one input or output port of a module through IIOPortInfo. The module, index, name,
 * signal flag and direction are captured at construction. Name, signal presence and direction can
 * be reassigned later, while the module and index stay fixed. Audio-frequency compatibility and
 * the enabled state are constants rather than queried values.
 */
using QUALETRO.Types;
using CommandCenter.Services;

namespace CommandCenter.Data
{
    public class GenericIOPort : IIOPortInfo
    {
        IModule module;
        int portIndex;
        string portName;
        bool isSignalPresent;

        ConnectorsDirection direction;

        /// <summary>
        /// The direction parameter defaults to Input, so callers describing outputs must pass it
        /// explicitly.
        /// </summary>
        public GenericIOPort(IModule module, int portIndex, string portName, bool isSignalPresent, ConnectorsDirection direction = ConnectorsDirection.Input)
        {
            this.module = module;
            this.portIndex = portIndex;
            this.portName = portName;
            this.isSignalPresent = isSignalPresent;
            this.direction = direction;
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
        /// Settable after construction, so one instance can switch between input and output.
        /// </summary>
        public ConnectorsDirection Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }
    }
}
