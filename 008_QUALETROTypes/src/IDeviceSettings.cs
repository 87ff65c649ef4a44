/*
 * A device's whole configuration: its name, connectors, two Ethernet interfaces, pipeline,
 * preview, genlock, tally, time, RS232, power recovery and feature switches. It also declares
 * deep-copy, equality and serialization-control members, documented as on Settings.
 */
namespace QUALETRO.Types
{
    public interface IDeviceSettings
    {
        string FriendlyName { get; set; }

        ConnectorIdentifiers ConnectorIdentifiers { get; set; }

        EthernetInterface EthernetInterface1 { get; set; }

        EthernetInterface EthernetInterface2 { get; set; }

        Pipeline Pipeline { get; set; }

        EncoderLocalPreview LocalPreview { get; set; }

        GenlockSettings GenlockSettings { get; set; }

        TallySettings TallySettings { get; set; }

        TimeSettings TimeSettings { get; set; }

        bool AllowRecording { get; set; }

        bool AllowForceReboot { get; set; }

        bool DisableAudio { get; set; }

        bool DisablePowerButton { get; set; }

        bool EnablePreviewMode { get; set; }

        Rs232Settings Rs232 { get; set; }

        bool EnableWakeOnLan { get; set; }

        PowerRecoveryPolicy PowerRecoveryPolicy { get; set; }

        /// <inheritdoc cref="Settings.DeepClone(Settings)" />
        Settings DeepClone(Settings obj);

        /// <summary>
        /// An untyped deep copy with the same shape as IDeepCloneable.DeepClone, though this
        /// interface does not derive from IDeepCloneable.
        /// </summary>
        object DeepClone();

        /// <summary>
        /// Both Equals overloads and GetHashCode are declared here so callers holding only the
        /// interface can compare settings. Hash codes must agree whenever either overload reports
        /// equality.
        /// </summary>
        bool Equals(object obj);

        bool Equals(Settings other);

        int GetHashCode();

        /// <inheritdoc cref="Settings.SetExcludePropertiesFromSerialization(bool)" />
        void SetExcludePropertiesFromSerialization(bool excluded);

        /// <inheritdoc cref="Settings.ShouldSerializeEthernetInterface" />
        bool ShouldSerializeEthernetInterface();

        /// <inheritdoc cref="Settings.ShouldSerializeEthernetInterface2" />
        bool ShouldSerializeEthernetInterface2();
    }
}
