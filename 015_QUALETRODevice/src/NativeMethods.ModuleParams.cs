/*
 * Declares the managed copies of the device information record and of the native parameter
 * structures for each module kind: capture, audio capture, audio playback, network client, file
 * reader, drawing, display and extended display. Each struct's field order and MarshalAs
 * attributes set its native layout, so data moves to and from native memory by position, not by
 * name. Every struct defines value equality through ==, != and Equals, a matching GetHashCode and
 * a ToString for logging. Several types compare and hash a field only when a flag or the protocol
 * field marks it as in use, so values judged equal also hash alike.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace QUALETRO.Device {
    internal partial class NativeMethods {
        /// <summary>
        /// Device information record. Serializable lets .NET serialization handle it and has no
        /// bearing on native marshalling.
        /// </summary>
        [Serializable()]
        public struct Xmsl_DeviceInfo {
            /// <summary>
            /// Fields are laid out in declaration order, because sequential layout is the default
            /// for C# structs. Reordering, inserting or retyping any field shifts every later
            /// native offset.
            /// </summary>
            public ushort m_uiDeviceId;
            public ushort m_uiVendorId;
            public uint m_uiSubSystemId;
            public uint m_uiAsicRev;
            public uint m_uiPcbRev;

            /// <summary>
            /// ByValTStr with SizeConst 64 embeds a fixed 64-character buffer in the struct. The
            /// marshaller keeps room for the terminator, so at most 63 characters make the round
            /// trip.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
            public string m_szProductName;
            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
            public string m_szSerialNumber;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
            public string m_szPcbNumber;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
            public string m_szFirmwareVersion;

            /// <summary>
            /// UnmanagedType.Bool marshals as a 4-byte integer, not a 1-byte bool. In this file the
            /// three flags are only compared, hashed and printed.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bSysProcessorOnBoard;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bSysProcessorOnPrimaryBus;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bExtProcessorAvailable;
            public uint m_uiLocalMemorySize;
            public uint m_uiSystemMemorySize;    
            public uint m_uiMaxApertureSize;

            public uint m_uiChipCount;
            public uint m_uiChipIndex;
            
            /// <summary>
            /// Only a 12-character inline buffer, so a longer string is cut when it is marshalled
            /// to native memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
            public string m_szPinsReleaseDate;
            
            public uint m_uiVinCount;
            public uint m_uiVinPassthroughCount;

            public uint m_uiVoutCount;
            public uint m_uiOnBoardVoutCount;

            public uint m_uiAinCount;
            public uint m_uiAoutCount;

            /// <summary>
            /// Number of valid entries in m_aoThermoInfo. Equals, GetHashCode and ToString read
            /// only entries 0 through this count minus one.
            /// </summary>
            public uint m_uiThermometerCount;
            /// <summary>
            /// Fixed inline array of 8 thermometer records. Slots past m_uiThermometerCount are
            /// ignored by equality, hashing and printing, so two records that differ only in unused
            /// slots compare equal.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
            public Xmsl_ThermometerInfo[] m_aoThermoInfo;

            /// <summary>
            /// The operators forward to Equals, which boxes its argument. != is defined as the
            /// negation of ==, so the two never disagree.
            /// </summary>
            public static bool operator == (Xmsl_DeviceInfo value1, Xmsl_DeviceInfo value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_DeviceInfo value1, Xmsl_DeviceInfo value2) {
                return !(value1 == value2);
            }

            /// <summary>
            /// The GetType check rejects boxed values of any other type, including the other
            /// parameter structs, before the unboxing cast can run.
            /// </summary>
            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_DeviceInfo other = (Xmsl_DeviceInfo)obj;
                // Every scalar and string field must match. The string comparisons go through
                // string ==, which is ordinal and case-sensitive.
                bool result = m_uiDeviceId == other.m_uiDeviceId && 
                              m_uiVendorId == other.m_uiVendorId && 
                              m_uiSubSystemId == other.m_uiSubSystemId &&
                              m_uiAsicRev == other.m_uiAsicRev &&
                              m_uiPcbRev == other.m_uiPcbRev &&
                              m_szProductName == other.m_szProductName &&
                              m_szSerialNumber == other.m_szSerialNumber &&
                              m_szPcbNumber == other.m_szPcbNumber &&
                              m_szFirmwareVersion == other.m_szFirmwareVersion &&
                              m_bSysProcessorOnBoard == other.m_bSysProcessorOnBoard &&
                              m_bSysProcessorOnPrimaryBus == other.m_bSysProcessorOnPrimaryBus &&
                              m_bExtProcessorAvailable == other.m_bExtProcessorAvailable &&
                              m_uiLocalMemorySize == other.m_uiLocalMemorySize &&
                              m_uiSystemMemorySize == other.m_uiSystemMemorySize &&
                              m_uiMaxApertureSize == other.m_uiMaxApertureSize &&
                              m_uiChipCount == other.m_uiChipCount &&
                              m_uiChipIndex == other.m_uiChipIndex &&
                              m_szPinsReleaseDate == other.m_szPinsReleaseDate &&
                              m_uiVinCount == other.m_uiVinCount &&
                              m_uiVinPassthroughCount == other.m_uiVinPassthroughCount &&
                              m_uiVoutCount == other.m_uiVoutCount &&
                              m_uiOnBoardVoutCount == other.m_uiOnBoardVoutCount &&
                              m_uiAinCount == other.m_uiAinCount &&
                              m_uiAoutCount == other.m_uiAoutCount &&
                              m_uiThermometerCount == other.m_uiThermometerCount;

                // Entries are compared only after all scalars matched, so both sides share the
                // same count. The loop stops at the first mismatch; with a count of 2, only slots
                // 0 and 1 are checked.
                if (result && m_uiThermometerCount > 0) {
                    for (int i = 0; result && i < m_uiThermometerCount; i++) {
                        result &= (m_aoThermoInfo[i] == other.m_aoThermoInfo[i]);
                    }
                }
                return result;
            }

            public override int GetHashCode() {
                // Each step shifts the running hash left by 2, ORs in the value shifted right by
                // 30, then adds the next field's hash, so field order affects the result. For
                // example, a running hash of 1 becomes 4 before the next field is added. Overflow
                // wraps in the default unchecked context.
                int hash = m_uiDeviceId.GetHashCode();                
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiVendorId.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiSubSystemId.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiAsicRev.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiPcbRev.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szProductName.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szSerialNumber.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szPcbNumber.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szFirmwareVersion.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bSysProcessorOnBoard.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bSysProcessorOnPrimaryBus.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bExtProcessorAvailable.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiLocalMemorySize.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiSystemMemorySize.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiMaxApertureSize.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiChipCount.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiChipIndex.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szPinsReleaseDate.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiVinCount.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiVinPassthroughCount.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiVoutCount.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiOnBoardVoutCount.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiAinCount.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiAoutCount.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiThermometerCount.GetHashCode();

                // Mixes in only the used thermometer slots, matching the Equals loop, so records
                // that are equal also hash alike.
                for (int i = 0; i < m_uiThermometerCount; i++) {
                    hash = ((hash << 2) | (hash >> (32-2))) + m_aoThermoInfo[i].GetHashCode();
                }

                return hash;
            }

            /// <summary>
            /// Placeholders are not in argument order: {7}, the PCB number, is printed before {4},
            /// the PCB revision, giving text like "PCB #X rev 3". The thermometer count is not an
            /// argument to this format.
            /// </summary>
            public override string ToString() {
                var ret = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0}.{1}.{2}, ASIC rev = {3}, PCB #{7} rev {4}, Product name = '{5}', Serial = {6}, FW rev = {8}, " +
                       "System Proc: {9} on-board, {10} on primary bus, {11} external; Local mem = {12}, System mem = {13}, Max aperture = {14}, " +
                       "Chip count = {15}, Chip index = {16}, PINS release date = {17}, VIn Count = {18}, VIn Passthrough Count = {19}, VOut count = {20}, On-board VOut count = {21}, " +
                       "Audio In Count = {22}, Audio Out Count = {23}",
                    m_uiDeviceId, m_uiVendorId, m_uiSubSystemId, m_uiAsicRev, m_uiPcbRev, m_szProductName, m_szSerialNumber, m_szPcbNumber,
                    m_szFirmwareVersion, m_bSysProcessorOnBoard, m_bSysProcessorOnPrimaryBus, m_bExtProcessorAvailable, m_uiLocalMemorySize,
                    m_uiSystemMemorySize, m_uiMaxApertureSize, m_uiChipCount, m_uiChipIndex, m_szPinsReleaseDate, m_uiVinCount, m_uiVinPassthroughCount,
                    m_uiVoutCount, m_uiOnBoardVoutCount, m_uiAinCount, m_uiAoutCount);

                // Each used thermometer entry is appended with its own ToString after a comma.
                // With a count of 0, the string ends at the audio output count.
                for (int i = 0; i < m_uiThermometerCount; i++) {
                    ret = ret + 
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, ", {0}", m_aoThermoInfo[i].ToString());
                }

                return ret;
            }
        }

        /// <summary>
        /// Capture module parameters. All three fields take part in equality, hashing and printing;
        /// the header and pixel format use their own == and ToString.
        /// </summary>
        public struct Xmsl_CaptureParam {
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public uint m_uiPortIndex;
            public Xmsl_PixelFormat m_oPixFmt;

            public static bool operator == (Xmsl_CaptureParam value1, Xmsl_CaptureParam value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_CaptureParam value1, Xmsl_CaptureParam value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_CaptureParam other = (Xmsl_CaptureParam)obj;
                return  m_oParamHdr == other.m_oParamHdr &&
                        m_oPixFmt == other.m_oPixFmt &&
                        m_uiPortIndex == other.m_uiPortIndex;
            }

            public override int GetHashCode() {
                int hash = m_oParamHdr.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_oPixFmt.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiPortIndex.GetHashCode();
                return hash;
            }

            public override string ToString() {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "Header = [{0}], Port index = {1}, Pixel format = {2}",
                        m_oParamHdr, m_uiPortIndex, m_oPixFmt);
            }
        }

        /// <summary>
        /// Audio capture parameters with dependent failsafe fields. m_bAllowStartInFailsafe matters
        /// only when silence failsafe is enabled, and m_eDefaultFailsafeFormat only when both flags
        /// are set.
        /// </summary>
        public struct Xmsl_AudioCaptureParam {
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public uint m_uiPortIndex;
            public Xmsl_AudioFormat m_eFormat;            
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bLowLatency;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bEnableSilenceFailsafe;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bAllowStartInFailsafe;
            public Xmsl_AudioFormat m_eDefaultFailsafeFormat;
            /// <summary>
            /// Bit set. ToString tests the histogram and force-failsafe-format bits in it with
            /// HasFlag.
            /// </summary>
            public Xmsl_AudioFlags m_oFlags;

            public static bool operator == (Xmsl_AudioCaptureParam value1, Xmsl_AudioCaptureParam value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_AudioCaptureParam value1, Xmsl_AudioCaptureParam value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_AudioCaptureParam other = (Xmsl_AudioCaptureParam)obj;
                bool ret = m_oParamHdr == other.m_oParamHdr &&
                           m_uiPortIndex == other.m_uiPortIndex &&
                           m_eFormat == other.m_eFormat &&
                           m_bLowLatency == other.m_bLowLatency &&
                           m_bEnableSilenceFailsafe == other.m_bEnableSilenceFailsafe &&
                           m_oFlags == other.m_oFlags;
                // The failsafe fields are compared only when this side has failsafe enabled.
                // m_bEnableSilenceFailsafe has already matched, so both sides follow the same
                // rule. For example, two values with failsafe off but different default formats
                // compare equal.
                if (ret && m_bEnableSilenceFailsafe) {
                    ret = m_bAllowStartInFailsafe == other.m_bAllowStartInFailsafe;
                    if (ret && m_bAllowStartInFailsafe) {
                        ret = m_eDefaultFailsafeFormat == other.m_eDefaultFailsafeFormat;
                    }
                }
                return ret;
            }

            public override int GetHashCode() {
                int hash = m_oParamHdr.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiPortIndex.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_eFormat.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bLowLatency.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bEnableSilenceFailsafe.GetHashCode();
                // When failsafe is off, the dependent fields add 0 instead of their own hashes.
                // This keeps the hash in step with Equals, which ignores those fields in that
                // case.
                hash = ((hash << 2) | (hash >> (32-2))) + ((m_bEnableSilenceFailsafe)?m_bAllowStartInFailsafe.GetHashCode():0);
                hash = ((hash << 2) | (hash >> (32-2))) + ((m_bEnableSilenceFailsafe && m_bAllowStartInFailsafe)?m_eDefaultFailsafeFormat.GetHashCode():0);
                hash = ((hash << 2) | (hash >> (32-2))) + m_oFlags.GetHashCode();
                return hash;
            }

            public override string ToString() {
                // Suffix printed after the failsafe state: empty when failsafe is disabled, "no
                // start in silence" when starting is not allowed, otherwise the default failsafe
                // format.
                string failsafeInfo = (m_bEnableSilenceFailsafe)?((m_bAllowStartInFailsafe)?"allow start in "+m_eDefaultFailsafeFormat:"no start in silence"):string.Empty;
                // Booleans print as enabled or disabled rather than True or False, and numbers are
                // formatted with the invariant culture.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "Header = [{0}], Port index = {1}, Format = {2}, Low Latency = {3}, Enable silence failsafe = {4} {5}, Audio histogram is {6}, Force failsafe format {7}",
                        m_oParamHdr, m_uiPortIndex, m_eFormat, m_bLowLatency?"enabled":"disabled", m_bEnableSilenceFailsafe?"enabled":"disabled", failsafeInfo,
                        m_oFlags.HasFlag(Xmsl_AudioFlags.m_bEnableAudioHistogram)?"enabled":"disabled", m_oFlags.HasFlag(Xmsl_AudioFlags.m_bForceFailsafeFormat)?"enabled":"disabled");
            }
        }

        /// <summary>
        /// Audio playback parameters: the header and port index, both used in equality, hashing and
        /// printing.
        /// </summary>
        public struct Xmsl_AudioPlaybackParam {
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public uint m_uiPortIndex;

            public static bool operator == (Xmsl_AudioPlaybackParam value1, Xmsl_AudioPlaybackParam value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_AudioPlaybackParam value1, Xmsl_AudioPlaybackParam value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_AudioPlaybackParam other = (Xmsl_AudioPlaybackParam)obj;
                return m_oParamHdr == other.m_oParamHdr && m_uiPortIndex == other.m_uiPortIndex;
            }

            public override int GetHashCode() {
                int hash = m_oParamHdr.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiPortIndex.GetHashCode();
                return hash;
            }

            public override string ToString() {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "Header = [{0}], Port index = {1}",
                        m_oParamHdr, m_uiPortIndex);
            }
        }

        /// <summary>
        /// Network client parameters. Which fields count depends on m_eProtocol and m_bUseIPv6: TS
        /// adds the SRT settings, RTP adds the audio port, and the IPv6 flag picks which multicast
        /// array is used.
        /// </summary>
        public struct Xmsl_NetClientParam {
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public Xmsl_NetProtocol m_eProtocol;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
            public string m_szUrl;
            public ushort m_uiBasePort;

            /// <summary>
            /// Four IPv4 multicast bytes stored inline. Equals, GetHashCode and ToString use them
            /// only when m_bUseIPv6 is false.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
            public byte[] m_auiMcastAddr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
            public string m_szNetInterface;

            public uint m_uiMaxBitRate;
            public ushort m_uiRtpAudioPort;
            public ushort m_uiNetChannelPort;
            /// <summary>
            /// Compared, hashed and printed as a single whole value.
            /// </summary>
            public NetChannelClientOptions m_uiNetChannelOptions;

            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bEnableSrt;
            /// <summary>
            /// ToString prints this value followed by " ms".
            /// </summary>
            public uint m_uiSrtLatencyMsec;
            /// <summary>
            /// A non-zero key length is printed as encryption enabled and brings the passphrase
            /// into Equals and GetHashCode.
            /// </summary>
            public uint m_uiSrtKeyLength;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
            public string m_szSrtPassphrase;

            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bUseIPv6;                     ///< m_auiMcastAddrIPv6 is only valid if this flag is true (optional)
            /// <summary>
            /// Eight 16-bit groups marshalled inline as unsigned shorts.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=8, ArraySubType=UnmanagedType.U2)]
            public ushort[] m_auiMcastAddrIPv6;
            public Xmsl_SrtMode m_eSrtMode;

            public static bool operator == (Xmsl_NetClientParam value1, Xmsl_NetClientParam value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_NetClientParam value1, Xmsl_NetClientParam value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_NetClientParam other = (Xmsl_NetClientParam)obj;
                // Common fields are checked first. Because m_eProtocol and m_bUseIPv6 must match
                // here, the conditional checks below apply the same rule to both sides.
                bool ret =  m_oParamHdr == other.m_oParamHdr && 
                            m_eProtocol == other.m_eProtocol &&
                            m_uiBasePort == other.m_uiBasePort &&
                            m_szNetInterface == other.m_szNetInterface &&
                            m_szUrl == other.m_szUrl &&
                            m_uiMaxBitRate == other.m_uiMaxBitRate &&
                            m_bUseIPv6 == other.m_bUseIPv6 &&
                            m_uiNetChannelOptions == other.m_uiNetChannelOptions;
                if (ret) {
                    // Only the array chosen by the IPv6 flag is compared; the contents of the
                    // other array have no effect.
                    if (m_bUseIPv6) {
                        ret = m_auiMcastAddrIPv6.Length == other.m_auiMcastAddrIPv6.Length &&
                            m_auiMcastAddrIPv6.SequenceEqual(other.m_auiMcastAddrIPv6);
                    }
                    else {
                        ret = m_auiMcastAddr.Length == other.m_auiMcastAddr.Length &&
                            m_auiMcastAddr.SequenceEqual(other.m_auiMcastAddr);
                    }
                }
                // For TS, the SRT enable flag must match. Latency, key length and mode are
                // compared only when SRT is on, and the passphrase only when the key length is
                // non-zero. For example, two TS clients with SRT off compare equal even if their
                // passphrases differ.
                if (ret && m_eProtocol == Xmsl_NetProtocol.XmslProtocol_Ts) {
                    ret = m_bEnableSrt == other.m_bEnableSrt;
                    if (ret && m_bEnableSrt) {
                        ret = m_uiSrtLatencyMsec == other.m_uiSrtLatencyMsec &&
                              m_uiSrtKeyLength == other.m_uiSrtKeyLength;
                        if (ret && (m_uiSrtKeyLength != 0)) {
                            ret = m_szSrtPassphrase == other.m_szSrtPassphrase;
                        }
                        if (ret) {
                            ret = m_eSrtMode == other.m_eSrtMode;
                        }
                    }
                }
                // The RTP audio port counts only when the protocol is RTP.
                if (ret && m_eProtocol == Xmsl_NetProtocol.XmslProtocol_Rtp) {
                    ret = m_uiRtpAudioPort == other.m_uiRtpAudioPort;
                }
                return ret;
            }

            public override int GetHashCode() {
                int hash = m_oParamHdr.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_eProtocol.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szNetInterface.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szUrl.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiBasePort.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiMaxBitRate.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bUseIPv6.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiNetChannelOptions.GetHashCode();
                // Hashing follows the same conditions as Equals, so fields that Equals ignores
                // cannot change the hash.
                if (m_eProtocol == Xmsl_NetProtocol.XmslProtocol_Ts) {
                    hash = ((hash << 2) | (hash >> (32-2))) + m_bEnableSrt.GetHashCode();
                    if (m_bEnableSrt) {
                        hash = ((hash << 2) | (hash >> (32-2))) + m_uiSrtLatencyMsec.GetHashCode();
                        hash = ((hash << 2) | (hash >> (32-2))) + m_uiSrtKeyLength.GetHashCode();
                        hash = ((hash << 2) | (hash >> (32-2))) + m_eSrtMode.GetHashCode();
                        // With a non-zero key length, the passphrase hash is added after the
                        // mixing step. With a zero key length, only the mixing step runs, so the
                        // passphrase text has no effect.
                        hash = (m_uiSrtKeyLength != 0)?(((hash << 2) | (hash >> (32-2))) + m_szSrtPassphrase?.GetHashCode()) ?? 0:((hash << 2) | (hash >> (32-2)));
                    }
                }
                else {
                    // Protocols other than TS still take one mixing step here, with nothing added.
                    hash = ((hash << 2) | (hash >> (32-2)));
                }
                if (m_eProtocol == Xmsl_NetProtocol.XmslProtocol_Rtp) {
                    hash = ((hash << 2) | (hash >> (32-2))) + m_uiRtpAudioPort.GetHashCode();
                }
                else {
                    hash = ((hash << 2) | (hash >> (32-2)));
                }
                // Each element of the selected multicast array is mixed in, in order.
                if (m_bUseIPv6) {
                    foreach (ushort value in m_auiMcastAddrIPv6) {
                        hash = ((hash << 2) | (hash >> (32-2))) + value.GetHashCode();
                    }
                }
                else {
                    foreach (byte value in m_auiMcastAddr) {
                        hash = ((hash << 2) | (hash >> (32-2))) + value.GetHashCode();
                    }
                }
                return hash;
            }

            public override string ToString() {
                // IPv6 groups print as lowercase hex joined by colons, and IPv4 bytes print as
                // decimal joined by dots. For example, a group of 4660 prints as 1234 and a byte
                // of 255 prints as 255.
                string mcastAddressString = string.Empty;
                if (m_bUseIPv6) {
                    foreach (ushort value in m_auiMcastAddrIPv6) {
                        if (mcastAddressString.Length > 0) {
                            mcastAddressString += ":";
                        }
                        mcastAddressString += value.ToString("x");
                    }
                }
                else {
                    foreach (byte value in m_auiMcastAddr) {
                        if (mcastAddressString.Length > 0) {
                            mcastAddressString += ".";
                        }
                        mcastAddressString += value.ToString("D");
                    }
                }

                // The invariant culture keeps number formatting the same in every locale. The
                // later parts are added by concatenation.
                string returnString = string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "Header = [{0}], Protocol = {1}, Network interface = {2}, Network server address = {3}, Base port = {4}, " +
                        "Multicast address = {5}, Maximum bitrate = {6}",
                        m_oParamHdr, m_eProtocol, m_szNetInterface, m_szUrl, m_uiBasePort, mcastAddressString, m_uiMaxBitRate);
                
                returnString += string.Format("m_uiNetChannelOptions = {0}", m_uiNetChannelOptions);

                // SRT details are printed only for TS with SRT on. Encryption appears only as
                // whether the key length is non-zero, so the passphrase itself never reaches the
                // string.
                if (m_eProtocol == Xmsl_NetProtocol.XmslProtocol_Ts) {
                    returnString += ", Enable SRT = " + m_bEnableSrt;
                    if (m_bEnableSrt) {
                        returnString += ", SRT Latency = " + m_uiSrtLatencyMsec + " ms";
                        returnString += ", SRT Encryption enabled = " + (m_uiSrtKeyLength != 0);
                        returnString += string.Format(", SRT Connection mode = {0}", m_eSrtMode);
                    }
                }
                if (m_eProtocol == Xmsl_NetProtocol.XmslProtocol_Rtp) {
                    returnString += ", RTP audio port = " + m_uiRtpAudioPort;
                }
                return returnString;
            }
        }

        /// <summary>
        /// File reader parameters: a path in a 512-character inline buffer and a loop flag. Both
        /// take part in equality, hashing and printing.
        /// </summary>
        public struct Xmsl_ReadFileParam {
            public Xmsl_ModuleParamHdr m_oParamHdr;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=512)]
            public string m_szPath;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bLoop;

            public static bool operator == (Xmsl_ReadFileParam value1, Xmsl_ReadFileParam value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_ReadFileParam value1, Xmsl_ReadFileParam value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_ReadFileParam other = (Xmsl_ReadFileParam)obj;
                return m_oParamHdr == other.m_oParamHdr && m_bLoop == other.m_bLoop && m_szPath == other.m_szPath;
            }

            public override int GetHashCode() {
                // The loop flag is mixed in before the path, the reverse of the Equals order. Only
                // the hash order matters for the hash value.
                int hash = m_oParamHdr.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bLoop.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_szPath.GetHashCode();
                return hash;
            }

            public override string ToString() {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "Header = [{0}], File path = '{1}', Play in loop = {2}",
                        m_oParamHdr, m_szPath, m_bLoop);
            }
        }

        /// <summary>
        /// Drawing parameters. Frame size and frame rate are compared through their own ==
        /// operators and printed with their own ToString.
        /// </summary>
        public struct Xmsl_DrawingParam {
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public Xmsl_Size m_oFrameSize;
            public Xmsl_FrameRate m_oFrameRate;

            public static bool operator == (Xmsl_DrawingParam value1, Xmsl_DrawingParam value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_DrawingParam value1, Xmsl_DrawingParam value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_DrawingParam other = (Xmsl_DrawingParam)obj;
                return m_oParamHdr == other.m_oParamHdr && m_oFrameSize == other.m_oFrameSize && m_oFrameRate == other.m_oFrameRate;
            }

            public override int GetHashCode() {
                int hash = m_oParamHdr.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_oFrameSize.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_oFrameRate.GetHashCode();
                return hash;
            }

            public override string ToString() {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "Header = [{0}], Frame Size = {1}, Frame Rate = {2}",
                        m_oParamHdr, m_oFrameSize, m_oFrameRate);
            }
        }

        /// <summary>
        /// Display parameters. Only the header, port index, force flag and video parameters take
        /// part in Equals, GetHashCode and ToString.
        /// </summary>
        public struct Xmsl_DisplayParam {
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public uint m_uiPortIndex;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bForceVideoParams;
            public Xmsl_VideoParameters m_oVideoParams;

            public Xmsl_PixelFormat m_eInPixelFormat;
            public Xmsl_PixelFormat m_eOutPixelFormat;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bFullRgbYuvBt709;

            public static bool operator == (Xmsl_DisplayParam value1, Xmsl_DisplayParam value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_DisplayParam value1, Xmsl_DisplayParam value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_DisplayParam other = (Xmsl_DisplayParam)obj;
                return m_oParamHdr == other.m_oParamHdr && 
                       m_bForceVideoParams == other.m_bForceVideoParams &&
                       m_uiPortIndex == other.m_uiPortIndex &&
                       m_oVideoParams == other.m_oVideoParams;
            }

            public override int GetHashCode() {
                int hash = m_oParamHdr.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_bForceVideoParams.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_oVideoParams.GetHashCode();
                hash = ((hash << 2) | (hash >> (32-2))) + m_uiPortIndex.GetHashCode();
                return hash;
            }

            public override string ToString() {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                        "Header = [{0}], Port index = '{1}', Force video parameters = {2}, Video parameters = {3}",
                        m_oParamHdr, m_uiPortIndex, m_bForceVideoParams, m_oVideoParams);
            }
        }

        public partial struct Xmsl_DisplayParamEx {
            /// <summary>
            /// Bit set of active extended settings. m_oResyncDisplay counts for equality and
            /// hashing only when the m_bResyncDisplay bit is set.
            /// </summary>
            public DisplayExActiveParams m_uiActiveParams;

            public Xmsl_DisplayParamEx_ResyncDisplay m_oResyncDisplay;

            public static bool operator == (Xmsl_DisplayParamEx value1, Xmsl_DisplayParamEx value2) {
                return value1.Equals(value2);
            }

            public static bool operator != (Xmsl_DisplayParamEx value1, Xmsl_DisplayParamEx value2) {
                return !(value1 == value2);
            }

            public override bool Equals(Object obj) {
                if (obj == null) {
                    return false;
                } 
                if (GetType() != obj.GetType()) {
                    return false;
                }
                Xmsl_DisplayParamEx other = (Xmsl_DisplayParamEx)obj;
                // The active bit sets must match exactly. After that, the resync settings are
                // compared only if that bit is set, which then holds on both sides. For example,
                // two values with the bit clear compare equal whatever their resync data holds.
                bool retValue = m_uiActiveParams == other.m_uiActiveParams;
                if (retValue && m_uiActiveParams.HasFlag(DisplayExActiveParams.m_bResyncDisplay)) {
                    retValue = m_oResyncDisplay == other.m_oResyncDisplay;
                }
                return retValue;
            }

            public override int GetHashCode() {
                int hash = m_uiActiveParams.GetHashCode();
                // Mirrors the Equals condition, so resync data is hashed only when it is also
                // compared.
                if (m_uiActiveParams.HasFlag(DisplayExActiveParams.m_bResyncDisplay)) {
                    hash = ((hash << 2) | (hash >> (32-2))) + m_oResyncDisplay.GetHashCode();
                }
                return hash;
            }
        }
    }
}
