using QUALETRO.Types;
using TallaBex;
using System;
using System.Collections.Generic;

namespace CommandCenter.Services
{
	public interface IInformationObserver
	{
		public event Action<Information> OnChange;
		public event Action<InputInformation[]> InputInformationChanged;
		public event Action<OutputInformation[]> OutputInformationChanged;
		public event Action<Dictionary<Guid, StreamInformation>> StreamInformationChanged;
		public event Action<Dictionary<Guid, EncoderInformation>> EncoderInformationChanged;
		public event Action<Dictionary<Guid, RecorderInformation>> RecorderInformationChanged;
		public event Action<StorageInformation[]> StorageInformationChanged;
		public event Action<Dictionary<uint, bool>> GpioInformationChanged;
		public event Action<TimeSyncInformation> TimeSyncInformationChanged;
		public event Action<uint, EthernetInterfaceInformation> EthernetInterfaceInformationChanged;
		public event Action<Information> GenlockInformationChanged;
		public event Action<LogoInformation[]> LogoInformationChanged;

		/// <summary>
		/// Live read-only state reported by the unit, distinct from the editable settings.
		/// </summary>
		public Information Information { get; }
		/// <summary>
		/// Information for all Inputs but not used inputs
		/// This is different that the number of input followed by 'InputCount'
		/// </summary>
		public InputInformation[] InputInformation { get; }
		/// <summary>
		/// Information for all Outputs but not used outputs
		/// This is different that the number of input followed by 'OutputCount'
		/// </summary>
		public OutputInformation[] OutputInformation { get; }
		public Dictionary<Guid, StreamInformation> StreamInformation { get; }
		public Dictionary<Guid, EncoderInformation> EncoderInformation { get; }
		public Dictionary<Guid, RecorderInformation> RecorderInformation { get; }
		public StorageInformation[] StorageInformation { get; }
		/// <summary>
		/// Keyed by GPIO index, with the value being that pin's state.
		/// </summary>
		public Dictionary<uint, bool> GpioInformation { get; }
		public TimeSyncInformation TimesyncInformation { get; }
		public Dictionary<uint, EthernetInterfaceInformation> EthernetInterfaceInformation { get; }
		public LogoInformation[] LogoInformation { get; }

		public string? SerialNumber { get; }
		public string? PCBRevision { get; }
		public int SubsystemID { get; } //based on the serial number, we can decode the pcb rev    
		//example: SW-12031000111 -> decode(1203) -> 1203 means year 2012, month july. pcb revision -> 1 the revision of the pcb, 
		public PinIndex PinIndex { get; }
		public string? FirmwareVersion { get; }
		public DeviceType DeviceType { get; }
		public int InputCount { get; }
		public int OutputCount { get; }

		/// <summary>
		/// Maps a connector type to its port index on the input or output side.
		/// </summary>
		public int GetConnectorPortIndex(ConnectorTypeInfo connType, bool isInput);

		//IP Address of the current device (based on the connection credentials)
		public string? GetIpv4Address(NetworkInterfaceId interfaceId);

		/// <summary>
		/// Looks up signal presence for one connector, distinguishing audio and video by avType.
		/// </summary>
		public bool IsSignalPresent(int portIndex, ConnectorsType type, AVCombination avType, ConnectorsDirection direction);

		/// <summary>
		/// True when the module's signal originates from an encoder.
		/// </summary>
		public bool IsSignalFromEncoder(Guid moduleID);
	}
}
