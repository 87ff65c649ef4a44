/*
 * Holds the device identity and hardware details that the status endpoint returns, as a data
 * contract in which every property is a DataMember. FillFromInfo copies the matching fields from
 * an Information object one to one. It then derives DeviceType from the PCI subsystem ID, so
 * DeviceType is the one value that is computed rather than copied.
 */
namespace QUALETRO.WebServiceModel
{
    using System.Runtime.Serialization;
    using System;

    using QUALETRO.Types;
    using ServiceStack;

    /// <summary>
    /// Under DataContract only members marked DataMember are serialized; every property here has
    /// that mark, so all of them appear in the output.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ApiStatus
    {
        [DataMember]
        [ApiMember(Description = "Device serial number")]
        public string SerialNumber { get; set; }

        [DataMember]
        [ApiMember(Description = "Product sku")]
        public string ProductName { get; set; }

        /// <summary>
        /// ApiAllowableValues publishes the names of the DeviceType enum as the accepted values in
        /// the API metadata.
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Type of device")]
        [ApiAllowableValues("DeviceType", typeof(DeviceType))]
        public DeviceType DeviceType { get; set; }

        [DataMember]
        [ApiMember(Description = "PCI Vendor ID of the device")]
        public int VendorID { get; set; }

        [DataMember]
        [ApiMember(Description = "PCI Device ID of the device")]
        public int DeviceID { get; set; }

        [DataMember]
        [ApiMember(Description = "PCI Subsystem ID of the device")]
        public int SubsystemID { get; set; }

        [DataMember]
        [ApiMember(Description = "Revision of the audio/video processor")]
        public int AVProcRevision { get; set; }

        [DataMember]
        [ApiMember(Description = "PCB identification number")]
        public string PCBNumber { get; set; }

        [DataMember]
        [ApiMember(Description = "PCB revision number")]
        public string PCBRevision { get; set; }

        [DataMember]
        [ApiMember(Description = "Local video memory (in megabytes)")]
        public int LocalMemorySize { get; set; }

        [DataMember]
        [ApiMember(Description = "Firmware revision of the device")]
        public string FirmwareRevision { get; set; }

        [DataMember]
        [ApiMember(Description = "Image version")]
        public string ImageVersion { get; set; }

        [DataMember]
        [ApiMember(Description = "Release date of the PINS structure")]
        public string PINSReleaseDate { get; set; }

        [DataMember]
        [ApiMember(Description = "Ethernet information for the LAN 1 interface")]
        public EthernetInterfaceInformation EthernetInterface1 { get; set; }

        [DataMember]
        [ApiMember(Description = "Ethernet information for the LAN 2 interface")]
        public EthernetInterfaceInformation EthernetInterface2 { get; set; }
        
        /// <summary>
        /// Overwrites every property of this instance from info. A null info throws
        /// NullReferenceException on the first access, before any property is changed.
        /// </summary>
        public void FillFromInfo(Information info)
        {
            SerialNumber = info.SerialNumber;
            ProductName = info.ProductName;
            VendorID = info.VendorID;
            DeviceID = info.DeviceID;
            SubsystemID = info.SubsystemID;
            AVProcRevision = info.AVProcRevision;
            PCBNumber = info.PCBNumber;
            PCBRevision = info.PCBRevision;
            LocalMemorySize = info.LocalMemorySize;
            FirmwareRevision = info.FirmwareRevision;
            ImageVersion = info.ImageVersion;
            PINSReleaseDate = info.PINSReleaseDate;
            EthernetInterface1 = info.EthernetInterface1;
            EthernetInterface2 = info.EthernetInterface2;
            // Maps the subsystem ID to a device type. For example, a SubsystemID equal to
            // UnitSubSystemID.MonarchEdgeDecoder gives Decoder, and either encoder ID gives
            // Encoder. Any ID not listed falls to the default branch and gives Unknown.
            switch (info.SubsystemID)
            {
                // The 10-bit and 8-bit encoder IDs share one branch, so both map to the same
                // Encoder value.
                case (int)UnitSubSystemID.MonarchEdgeEncoder10Bit:
                case (int)UnitSubSystemID.MonarchEdgeEncoder8Bit:
                    DeviceType = DeviceType.Encoder;
                    break;
                case (int)UnitSubSystemID.MonarchEdgeDecoder:
                    DeviceType = DeviceType.Decoder;
                    break;
                case (int)UnitSubSystemID.MonarchEdgeEncoderDecoder: // Dual encoder/decoder support
                    DeviceType = DeviceType.EncoderAndDecoder;
                    break;
                default:
                    DeviceType = DeviceType.Unknown;
                    break;
            }
        }
    }
}
