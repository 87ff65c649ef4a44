/*
 * Keeps its own copy of the device's Information and replaces it each time the device service
 * raises ContextChanged. After each replacement it raises one event per section whose content
 * differs from the previous copy, then OnChange. The read-only properties read straight from the
 * current copy, so callers can either poll them or subscribe to the events. The helper queries
 * (port index, IPv4 address, signal presence, stream state) answer from that same copy. The
 * constructor subscribes to ContextChanged and Dispose unsubscribes, so an observer keeps
 * receiving updates until it is disposed.
 */
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.Services
{
    public class InformationObserver : IInformationObserver, IDisposable
    {

        private readonly IDeviceService deviceService;
        /// <summary>
        /// Null when the service had no context at construction and no update has arrived yet.
        /// Every property below reads through this field.
        /// </summary>
        private Information information;

        public InformationObserver(IDeviceService deviceService)
        {
            this.deviceService = deviceService;

            if (deviceService?.LastContext != null)
            {
                // The baseline is a clone of the current context with the encoder, stream,
                // recorder, storage, logo and GPIO sections emptied. If those sections are
                // non-empty, the first update reports them as changed. Inputs, outputs and the
                // scalar fields are kept, so they fire only if the next context differs from this
                // one.
                information = deviceService.LastContext.Info.DeepClone() as Information;
                information.EncodersInformation.Clear();
                information.StreamsInformation.Clear();
                information.RecordersInformation.Clear();
                information.StoragesInformation = Array.Empty<StorageInformation>();
                information.LogoInformation = Array.Empty<LogoInformation>();
                information.GPIOState.Clear();
            }

            // Subscribing after the baseline is built means the first ContextChanged compares
            // against that baseline.
            this.deviceService.ContextChanged += this.UpdateInformation;
        }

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
        /// Maps each subsystem to a connector → (input index, output index) pair, where -1 means
        /// the connector has no port in that direction. For example, an entry holding HDMI → (2, 2)
        /// returns 2 for both directions, and SDI3 → (-1, 0) returns -1 for an input and 0 for an
        /// output. A connector missing from a subsystem's map is not a -1 result; the lookup throws
        /// instead.
        /// </summary>
        static private Dictionary<UnitSubSystemID, Dictionary<ConnectorTypeInfo, (int, int)>> portIndexByConnectorType = new()
        {
            {
                UnitSubSystemID.MonarchEdgeEncoder8Bit,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (0, -1) },
                    { ConnectorTypeInfo.SDI2, (1, -1) },
                    { ConnectorTypeInfo.SDI3, (2, -1) },
                    { ConnectorTypeInfo.SDI4, (3, -1) },
                    { ConnectorTypeInfo.HDMI, (4, 0) },
                    { ConnectorTypeInfo.IP, (-1, 1) },
                }
            },
            {
                UnitSubSystemID.MonarchEdgeEncoder10Bit,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (0, -1) },
                    { ConnectorTypeInfo.SDI2, (1, -1) },
                    { ConnectorTypeInfo.SDI3, (2, -1) },
                    { ConnectorTypeInfo.SDI4, (3, -1) },
                    { ConnectorTypeInfo.HDMI, (4, 0) },
                    { ConnectorTypeInfo.IP, (-1, 1) },
                }
            },
            {
                UnitSubSystemID.MonarchEdgeEncoder10BitTwoTwo,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (0, -1) },
                    { ConnectorTypeInfo.SDI2, (1, -1) },
                    { ConnectorTypeInfo.SDI3, (-1, 0) },
                    { ConnectorTypeInfo.SDI4, (-1, 1) },
                    { ConnectorTypeInfo.HDMI, (2, 2) },
                    { ConnectorTypeInfo.IP, (-1, 3) },
                }
            },
            {
                UnitSubSystemID.MonarchEdgeEncoder10BitThreeOne,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (0, -1) },
                    { ConnectorTypeInfo.SDI2, (1, -1) },
                    { ConnectorTypeInfo.SDI3, (2, -1) },
                    { ConnectorTypeInfo.SDI4, (-1, 0) },
                    { ConnectorTypeInfo.HDMI, (3, 1) },
                    { ConnectorTypeInfo.IP, (-1, 2) },
                }
            },
            {
                UnitSubSystemID.MonarchEdgeEncoder10BitThreeOneGenlockIn,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (0, -1) },
                    { ConnectorTypeInfo.SDI2, (1, -1) },
                    { ConnectorTypeInfo.SDI3, (2, -1) },
                    { ConnectorTypeInfo.SDI4, (-1, 0) },
                    { ConnectorTypeInfo.HDMI, (3, 1) },
                    { ConnectorTypeInfo.IP, (-1, 2) },
                }
            },
            {
                UnitSubSystemID.MonarchEdgeEncoder10BitTwoTwoGenlockIn,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (0, -1) },
                    { ConnectorTypeInfo.SDI2, (1, -1) },
                    { ConnectorTypeInfo.SDI3, (-1, 0) },
                    { ConnectorTypeInfo.SDI4, (-1, 1) },
                    { ConnectorTypeInfo.HDMI, (2, 2) },
                    { ConnectorTypeInfo.IP, (-1, 3) },
                }
            },
            {
                UnitSubSystemID.MonarchEdgeDecoder,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (-1, 0) },
                    { ConnectorTypeInfo.SDI2, (-1, 1) },
                    { ConnectorTypeInfo.SDI3, (-1, 2) },
                    { ConnectorTypeInfo.SDI4, (-1, 3) },
                    { ConnectorTypeInfo.HDMI, (0, 4) },
                    { ConnectorTypeInfo.IP, (-1, 5) },
                }
            },
            {
                UnitSubSystemID.MonarchEdgeEncoderDecoder,
                new Dictionary<ConnectorTypeInfo, (int, int)>() {
                    { ConnectorTypeInfo.SDI1, (0, 0) },
                    { ConnectorTypeInfo.HDMI, (1, 1) },
                    { ConnectorTypeInfo.IP, (-1, 2) },
                }
            }
        };

        public string SerialNumber => information.SerialNumber;

        public int SubsystemID => information.SubsystemID;

        public string PCBRevision => information.PCBRevision;

        public string FirmwareVersion => information.ImageVersion;

        public DeviceType DeviceType => information.DeviceType;

        public PinIndex PinIndex => information.PinIndex;

        public int InputCount => information.InputCount;

        public int OutputCount => information.OutputCount;

        public Information Information => information;

        public InputInformation[] InputInformation => information.InputsInformation;

        public OutputInformation[] OutputInformation => information.OutputsInformation;

        public Dictionary<Guid, StreamInformation> StreamInformation => information.StreamsInformation;

        public Dictionary<Guid, EncoderInformation> EncoderInformation => information.EncodersInformation;

        public Dictionary<Guid, RecorderInformation> RecorderInformation => information.RecordersInformation;

        public StorageInformation[] StorageInformation => information.StoragesInformation;

        public Dictionary<uint, bool> GpioInformation => information.GPIOState;

        public TimeSyncInformation TimesyncInformation => information.TimeSyncInfo;

        public LogoInformation[] LogoInformation => information.LogoInformation;

        /// <summary>
        /// Builds a new two-entry dictionary on every access, keyed by the LAN ids. Adding or
        /// removing entries in it does not touch the held Information.
        /// </summary>
        public Dictionary<uint, EthernetInterfaceInformation> EthernetInterfaceInformation => new Dictionary<uint, EthernetInterfaceInformation>()
        {
            { (uint)NetworkInterfaceId.Lan1, information.EthernetInterface1 },
            { (uint)NetworkInterfaceId.Lan2, information.EthernetInterface2 },
        };

        public void Dispose()
        {
            this.deviceService.ContextChanged -= this.UpdateInformation;
        }

        public int GetConnectorPortIndex(ConnectorTypeInfo connType, bool isInput)
        {
            try
            {
                // Only one subsystem ID is special-cased. For it, the numeric PinIndex is added to
                // the ID, so a pin index of 1 looks up the table key one above that subsystem. The
                // sum must itself be a key in the table.
                int subSystemId = SubsystemID;

                if (SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit)
                {
                    subSystemId += GetSelectedIOConfig();
                }

                (int input, int output) = portIndexByConnectorType[(UnitSubSystemID)subSystemId][connType];

                return isInput ? input : output;
            }
            catch (Exception e)
            {
                // Any failure (no information yet, a subsystem ID not in the table, or a connector
                // absent from that subsystem's map) is written to the console and turned into -1.
                // This is the same value the table uses for "no port".
                Console.WriteLine(e.ToString());
                return -1;
            }
        }

        public string GetIpv4Address(NetworkInterfaceId interfaceId)
        {
            var ip = string.Empty;

            // Only Lan1 and Lan2 are handled; any other interface id returns an empty string.
            switch (interfaceId)
            {
                case NetworkInterfaceId.Lan1:
                    ip = information.EthernetInterface1.Ipv4Address;
                    break;
                case NetworkInterfaceId.Lan2:
                    ip = information.EthernetInterface2.Ipv4Address;
                    break;
            }

            return ip;
        }

        public bool IsSignalPresent(int portIndex, ConnectorsType type, AVCombination avType, ConnectorsDirection direction)
        {
            var isSignalPresent = false;
            // Input path: SDI reads the signal flags held for that input, and an Optical input
            // always counts as present. Every other connector type stays false.
            if (direction == ConnectorsDirection.Input)
            {
                switch (type)
                {
                    case ConnectorsType.Sdi:

                        // If the entry at portIndex is not an SdiInputInformation, the pattern
                        // match fails and the result stays false.
                        if (InputInformation[portIndex] is SdiInputInformation input)
                        {
                            if (avType == AVCombination.Audio)
                                isSignalPresent = input.IsAudioSignalPresent;
                            else
                                isSignalPresent = input.IsVideoSignalPresent;
                        }

                        break;

                    case ConnectorsType.Optical:
                        isSignalPresent = true;
                        break;
                }
            }
            else
            {
                // Outputs report no flag, so presence here means the matching parameters object is
                // non-null. Non-SDI outputs always give false.
                if (type is ConnectorsType.Sdi && OutputInformation[portIndex] is SdiOutputInformation output)
                {
                    if (avType == AVCombination.Audio)
                    {
                        isSignalPresent = output.AudioParameters != null;
                    }
                    else
                    {
                        isSignalPresent = output.VideoParameters != null;
                    }
                }
            }

            return isSignalPresent;
        }

        public bool IsSignalFromEncoder(Guid moduleID)
        {
            // True only when a stream with this module ID exists and its connection state is
            // Vallid, ToBeDeleted or ToBeInvaliddated. A missing entry, a null entry or a null
            // state manager all give false.
            if (StreamInformation.TryGetValue(moduleID, out var si))
            {
                if (si?.ConnectionStateManager?.ConnectionState == ConnectionState.Vallid
                    || si?.ConnectionStateManager?.ConnectionState == ConnectionState.ToBeDeleted
                    || si?.ConnectionStateManager?.ConnectionState == ConnectionState.ToBeInvaliddated)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the index of the last "options qualetro" line that sets select_default_pins_index=,
        /// otherwise the last "options qualetro" line, otherwise -1 when none exists or lines is empty.
        /// </summary>
        static int GetEffectiveOptionsLineIndex(string[] lines)
        {
            int selectDefaultPinsLineIndex = -1;
            int sv2OptionsLineIndex = -1;

            // Example: for lines "options qualetro a=1", "  options   qualetro
            // select_default_pins_index=2" and "options qualetro b=3", the last qualifying line is
            // index 2 and the select line is index 1, so 1 is returned.
            for (int i = 0; i < lines.Length; ++i)
            {
                var lineToTest = lines[i].Trim();
                // Split() with no arguments splits on whitespace, and runs of spaces produce empty
                // entries. The loop below drops those empties so extra spacing between words still
                // matches.
                var words = lineToTest.Split();
                var nonEmptyWords = new List<string>();
                foreach (var word in words)
                    if (word.Length > 0)
                        nonEmptyWords.Add(word);

                if (nonEmptyWords.Count >= 2
                    && nonEmptyWords[0] == "options"
                    && nonEmptyWords[1] == "qualetro")
                {
                    sv2OptionsLineIndex = i;
                    // The key is searched in the whole trimmed line, not as a separate word, so it
                    // matches wherever it appears on a qualifying line.
                    if (lineToTest.Contains("select_default_pins_index="))
                        selectDefaultPinsLineIndex = i;
                }
            }
            if (selectDefaultPinsLineIndex == -1)
                return sv2OptionsLineIndex;
            return selectDefaultPinsLineIndex;
        }

        private void UpdateInformation(Context context)
        {
            // Returns early for a null context, leaving the held copy and all subscribers
            // untouched.
            if (Equals(context, null)) return;

            // A null Info, or one that compares equal to the held copy, is ignored: no section
            // event and no OnChange.
            if (context.Info != null && context.Info != information)
            {
                // With no prior copy, the baseline is the emptied-sections copy, so the first
                // update behaves like one arriving after the constructor's baseline.
                var oldInformation = information ?? EmptySectionsCopy(context.Info);
                // Subscribers always receive this clone rather than the context's own objects. The
                // section comparisons below use context.Info against the old copy.
                information = context.Info.DeepClone() as Information;


                // notify changes in Input Information
                if (!context.Info.InputsInformation.SequenceEqual(oldInformation.InputsInformation))
                {
                    InputInformationChanged?.Invoke(information.InputsInformation);
                }

                // notify changes in Output Information
                if (!context.Info.OutputsInformation.SequenceEqual(oldInformation.OutputsInformation))
                {
                    OutputInformationChanged?.Invoke(information.OutputsInformation);
                }

                // notify changes in Stream Information
                if (!context.Info.StreamsInformation.SequenceEqual(oldInformation.StreamsInformation))
                {
                    StreamInformationChanged?.Invoke(information.StreamsInformation);
                }

                // notify changes in Encoder Information
                if (!context.Info.EncodersInformation.SequenceEqual(oldInformation.EncodersInformation))
                {
                    EncoderInformationChanged?.Invoke(information.EncodersInformation);
                }

                // notify changes in Recorder Information
                if (!context.Info.RecordersInformation.SequenceEqual(oldInformation.RecordersInformation))
                {
                    RecorderInformationChanged?.Invoke(information.RecordersInformation);
                }

                // notify changes in Storage Information
                if (!context.Info.StoragesInformation.SequenceEqual(oldInformation.StoragesInformation))
                {
                    StorageInformationChanged?.Invoke(information.StoragesInformation);
                }

                // notify changes in Gpio Information
                if (!context.Info.GPIOState.SequenceEqual(oldInformation.GPIOState))
                {
                    GpioInformationChanged?.Invoke(information.GPIOState);
                }

                // notify changes in TimeSync Information
                if (oldInformation.TimeSyncInfo != information.TimeSyncInfo)
                {
                    TimeSyncInformationChanged?.Invoke(information.TimeSyncInfo);
                }

                // notify changes in Ethernet Interface 1 Information
                if (oldInformation.EthernetInterface1 != information.EthernetInterface1)
                {
                    EthernetInterfaceInformationChanged?.Invoke((uint)NetworkInterfaceId.Lan1, information.EthernetInterface1);
                }

                // notify changes in Ethernet Interface 2 Information
                if (oldInformation.EthernetInterface2 != information.EthernetInterface2)
                {
                    EthernetInterfaceInformationChanged?.Invoke((uint)NetworkInterfaceId.Lan2, information.EthernetInterface2);
                }

                // notify changes in Genlock Information
                if (oldInformation.GenlockIsExternal != information.GenlockIsExternal
                    || oldInformation.GenlockIsLocked != information.GenlockIsLocked)
                {
                    GenlockInformationChanged?.Invoke(information);
                }

                // notify changes in Logo Information
                if (!context.Info.LogoInformation.SequenceEqual(oldInformation.LogoInformation))
                {
                    LogoInformationChanged?.Invoke(information.LogoInformation);
                }

                // Raised once for every accepted update, after all section events, even when no
                // section changed.
                OnChange?.Invoke(information);
            }
        }

        private int GetSelectedIOConfig()
        {
            // This numeric value is what GetConnectorPortIndex adds to the subsystem ID.
            int index = (int)this.information.PinIndex;
            return index;
        }

        /// <summary>
        /// Deep copy with the same sections emptied as in the constructor, used as the baseline for
        /// the first update when no context existed at construction.
        /// </summary>
        private static Information EmptySectionsCopy(Information source)
        {
            // Empties the same sections as the constructor. The two lists must stay in step, or
            // the first update would raise different events depending on whether a context existed
            // at construction.
            var copy = source.DeepClone() as Information;
            copy.EncodersInformation.Clear();
            copy.StreamsInformation.Clear();
            copy.RecordersInformation.Clear();
            copy.StoragesInformation = Array.Empty<StorageInformation>();
            copy.LogoInformation = Array.Empty<LogoInformation>();
            copy.GPIOState.Clear();
            return copy;
        }
    }
}
