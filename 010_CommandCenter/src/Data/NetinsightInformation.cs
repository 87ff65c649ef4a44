using QUALETRO.Types;

namespace CommandCenter.Data
{
    /// <summary>
    /// The values the Netinsight connector container is created with.
    /// </summary>
    public class NetinsightInformation : IDeepCloneable
    {
        public string NetinsightNimbraEdgeURL { get; set; } = string.Empty;
        public string NetinsightSecretKey { get; set; } = string.Empty;
        public string NetinsightDeviceName { get; set; } = string.Empty;
        public string NetinsightDeviceSerialNumber { get; set; } = string.Empty;
        public string NetinsightContactName { get; set; } = string.Empty;

        public object DeepClone()
        {
            return MemberwiseClone();
        }
    }
}
