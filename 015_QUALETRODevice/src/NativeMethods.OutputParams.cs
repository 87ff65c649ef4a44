/// @cond ignore_doxygen_on_these_definitions
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Utilities.Device;

namespace QUALETRO.Device
{
    internal partial class NativeMethods
    {
        #region ACCCompression

        public partial struct Xmsl_DisplayParamEx
        {
            /// <summary>
            /// Builds the text form of the extended display parameters from only those fields whose
            /// bit is set in the active-parameter mask.
            /// </summary>
            public override string ToString()
            {
                // Stays empty when the resync-display flag is clear, so callers get an empty
                // string rather than a placeholder in that case.
                string xmslDisplayParamExString = string.Empty;

                if (m_uiActiveParams.HasFlag(DisplayExActiveParams.m_bResyncDisplay))
                    xmslDisplayParamExString = string.Format("Resync display = [{0}]", m_oResyncDisplay.ToString());

                return xmslDisplayParamExString;
            }
        }

        /// <summary>
        /// Resync-display settings printed by the extended display ToString; equality, hashing and
        /// text all cover both fields.
        /// </summary>
        public struct Xmsl_DisplayParamEx_ResyncDisplay
        {
            /// <summary>
            /// Target latency in microseconds, printed with a "us" suffix by ToString.
            /// </summary>
            public uint m_uiTargetLatencyUsec;

            /// <summary>
            /// Marshalled as a fixed 128-character inline buffer, so the struct keeps a constant
            /// marshalled size whatever the message length.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string m_szMessage;

            /// <summary>
            /// Delegates to Equals(object), which boxes the right-hand value; != is defined as the
            /// negation of this operator so the two always agree.
            /// </summary>
            static public bool operator ==(Xmsl_DisplayParamEx_ResyncDisplay value1, Xmsl_DisplayParamEx_ResyncDisplay value2)
            {
                return value1.Equals(value2);
            }

            static public bool operator !=(Xmsl_DisplayParamEx_ResyncDisplay value1, Xmsl_DisplayParamEx_ResyncDisplay value2)
            {
                return !(value1 == value2);
            }

            /// <summary>
            /// Returns false for null and for any object whose runtime type is not exactly this
            /// struct, so a boxed value of a different struct with the same fields never compares
            /// equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_DisplayParamEx_ResyncDisplay value = (Xmsl_DisplayParamEx_ResyncDisplay)obj;

                bool result = true;

                result &= (m_uiTargetLatencyUsec == value.m_uiTargetLatencyUsec);

                // String == is an ordinal comparison: two null messages are equal, but null and
                // empty are not.
                result &= m_szMessage == value.m_szMessage;

                return result;
            }

            public override int GetHashCode()
            {
                // The latency hash seeds the combination; for a uint it is the value's bit pattern
                // as an int.
                int hashCode = m_uiTargetLatencyUsec.GetHashCode();

                // Mixes the running hash with a two-bit shift-left-and-OR step, then adds the
                // message hash. With a null message the lifted sum is null and ?? turns the whole
                // hash into 0. For example, latency 5 with a null message hashes to 0, just like
                // any other latency with a null message. This stays consistent with Equals,
                // because equal values still hash alike.
                hashCode = ((hashCode << 2 | hashCode >> (32 - 2)) + m_szMessage?.GetHashCode()) ?? 0;

                return hashCode;
            }

            public override string ToString()
            {
                // A null message prints as "(no message)" instead of an empty slot.
                return string.Format("Target latency = {0}us, Message = {1}", m_uiTargetLatencyUsec, m_szMessage ?? "(no message)");
            }
        }

        #endregion ACCCompression

        #region AudioEx

        /// <summary>
        /// Extended audio-capture parameters reduced to a single active-flag mask; equality,
        /// hashing and text all depend on that one field only.
        /// </summary>
        public struct Xmsl_AudioCaptureParamEx
        {
            public AudioCaptureExActiveParams m_uiActiveParams;

            static public bool operator ==(Xmsl_AudioCaptureParamEx value1, Xmsl_AudioCaptureParamEx value2)
            {
                return value1.Equals(value2);
            }

            static public bool operator !=(Xmsl_AudioCaptureParamEx value1, Xmsl_AudioCaptureParamEx value2)
            {
                return !(value1 == value2);
            }

            /// <summary>
            /// Same null and exact-type checks as the other structs here; after them, only the flag
            /// masks decide equality.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_AudioCaptureParamEx value = (Xmsl_AudioCaptureParamEx)obj;

                bool result = true;

                result &= (m_uiActiveParams == value.m_uiActiveParams);

                return result;
            }

            public override int GetHashCode()
            {
                int hashCode = m_uiActiveParams.GetHashCode();

                return hashCode;
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Active Params = {0}", m_uiActiveParams);
            }
        }

        #endregion AudioEx

        #region Display

        /// <summary>
        /// Window placement parameters; the window rectangle only counts in equality, hashing and
        /// text when its bit is set in m_uiActiveParams.
        /// </summary>
        public struct Xmsl_XWindowParam
        {
            public Xmsl_ModuleParamHdr m_oParamHdr;

            public uint m_uiDisplayIndex;

            public uint m_uiScreenIndex;

            public uint m_uiZOrder;

            /// <summary>
            /// Flag mask that decides whether m_oWindowRect is meaningful.
            /// </summary>
            public XWindowActiveParam m_uiActiveParams;

            public Xmsl_Rect m_oWindowRect;

            static public bool operator ==(Xmsl_XWindowParam value1, Xmsl_XWindowParam value2)
            {
                return value1.Equals(value2);
            }

            static public bool operator !=(Xmsl_XWindowParam value1, Xmsl_XWindowParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_XWindowParam value = (Xmsl_XWindowParam)obj;
                // Each field check is folded into result with &=, so one mismatch makes the final
                // answer false.
                bool result = true;

                result &= m_oParamHdr == value.m_oParamHdr;
                result &= m_uiDisplayIndex == value.m_uiDisplayIndex;
                result &= m_uiScreenIndex == value.m_uiScreenIndex;
                result &= m_uiZOrder == value.m_uiZOrder;
                result &= m_uiActiveParams == value.m_uiActiveParams;

                // The masks were already compared, so testing this side's flag is enough: either
                // both values carry an active rectangle or both ignore it. Two windows that are
                // identical except for the rectangle, with m_bWindowRect clear, compare equal.
                if (result && m_uiActiveParams.HasFlag(XWindowActiveParam.m_bWindowRect))
                {
                    result &= m_oWindowRect == value.m_oWindowRect;
                }

                return result;
            }

            public override int GetHashCode()
            {
                int hashCode = m_oParamHdr.GetHashCode();

                // Each step shifts the running hash left two bits, ORs in its top bits shifted
                // down, and adds the next field's hash; field order therefore changes the result.
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiDisplayIndex.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiScreenIndex.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiZOrder.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiActiveParams.GetHashCode();

                // Mirrors Equals: the rectangle is mixed in only when its flag is set, so values
                // that differ only in an inactive rectangle still get the same hash.
                if (m_uiActiveParams.HasFlag(XWindowActiveParam.m_bWindowRect))
                    hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oWindowRect.GetHashCode();

                return hashCode;
            }

            public override string ToString()
            {
                // InvariantCulture keeps the numeric output the same whatever the current culture
                // is.
                string xWindowString = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Header = [{0}], Display Index = {1}, Screen Index = {2}, Z Order = {3}",
                    m_oParamHdr, m_uiDisplayIndex, m_uiScreenIndex, m_uiZOrder);

                // Appended only when the rectangle flag is set, so an inactive rectangle never
                // appears in logs.
                if (m_uiActiveParams.HasFlag(XWindowActiveParam.m_bWindowRect))
                    xWindowString += ", Window rect = [" + m_oWindowRect + "]";

                return xWindowString;
            }
        }

        /// <summary>
        /// Display output parameters: a module header plus a frame rate, each compared with its own
        /// == operator.
        /// </summary>
        public struct Xmsl_XDisplayParam
        {
            public Xmsl_ModuleParamHdr m_oParamHdr;

            public Xmsl_FrameRate m_oFrameRate;

            static public bool operator ==(Xmsl_XDisplayParam value1, Xmsl_XDisplayParam value2)
            {
                return value1.Equals(value2);
            }

            static public bool operator !=(Xmsl_XDisplayParam value1, Xmsl_XDisplayParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_XDisplayParam value = (Xmsl_XDisplayParam)obj;

                bool result = true;

                result &= m_oParamHdr == value.m_oParamHdr;
                result &= m_oFrameRate == value.m_oFrameRate;

                return result;
            }

            public override int GetHashCode()
            {
                int hashCode = m_oParamHdr.GetHashCode();

                // Same two-bit shift-and-add step as the other hashes in this class.
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oFrameRate.GetHashCode();

                return hashCode;
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Header = [{0}], Frame rate = {1}",
                    m_oParamHdr, m_oFrameRate);
            }
        }

        #endregion Display

        #region NetServer

        /// <summary>
        /// Network server output settings passed by value to native code. The MarshalAs attributes
        /// give every string and array a fixed inline size, so the marshalled struct has a constant
        /// size with members in declaration order. Reordering or resizing fields changes that
        /// layout.
        /// </summary>
        public struct Xmsl_NetServerParam
        {
            public Xmsl_ModuleParamHdr m_oParamHdr; //Must be first item of each stuct variant. Use to identify the variant and validate

            public Xmsl_Size m_oFrameSize;

            public Xmsl_PixelFormat m_oPixFmt;

            public Xmsl_NetProtocol m_eProtocol;

            /// <summary>
            /// Ports are ushort, so each fits the 0 to 65535 range.
            /// </summary>
            public ushort m_uiBasePort;

            public ushort m_uiRtspPort;

            /// <summary>
            /// Short path buffer of 92 characters. When it is null or whitespace, Equals,
            /// GetHashCode and ToString use m_szLongPath (304 characters) instead.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 92)]
            public string m_szPath;

            /// <summary>
            /// Four address bytes, used only when m_bUseIPv6 is false and printed by ToString as
            /// dotted decimal.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] m_auiMcastAddr;

            public byte m_uiMcastTTL;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string m_szNetInterface;

            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bEnableVideo;

            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bEnableAudio;

            /// <summary>
            /// RTMP push flag; it is not compared or hashed, only m_szRtmpPushLocation and
            /// m_bEnableAuthentication are, and only for the RTMP protocol.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bEnableRtmpPush;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string m_szRtmpPushLocation;

            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bEnableAuthentication;

            /// <summary>
            /// User name and password take no part in Equals or GetHashCode; ToString prints the
            /// password as "****" whenever it is non-null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string m_szUserName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string m_szPassword;

            /// <summary>
            /// The net channel port is neither compared nor hashed, so values differing only here
            /// compare equal.
            /// </summary>
            public ushort m_uiNetChannelPort;

            public NetChannelServerOptions m_uiNetChannelOptions;

            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bEnableSrt;

            /// <summary>
            /// The SRT latency, key length, passphrase and mode only matter when the protocol is TS
            /// and m_bEnableSrt is set; the passphrase additionally needs a non-zero key length.
            /// </summary>
            public uint m_uiSrtLatencyMsec;

            public uint m_uiSrtKeyLength;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string m_szSrtPassphrase;

            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bUseIPv6;

            /// <summary>
            /// Eight 16-bit groups, used only when m_bUseIPv6 is true; ToString prints them as
            /// colon-separated lowercase hex without padding or zero compression.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U2)]
            public ushort[] m_auiMcastAddrIPv6;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 304)]
            public string m_szLongPath;

            public Xmsl_SrtMode m_eSrtMode;

            static public bool operator ==(Xmsl_NetServerParam value1, Xmsl_NetServerParam value2)
            {
                return value1.Equals(value2);
            }

            static public bool operator !=(Xmsl_NetServerParam value1, Xmsl_NetServerParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                //Note: SRT Mode must be last as it has been addedd in a version that
                //      maintained inter-version backwards compatibility

                Xmsl_NetServerParam xmslNetServerParam = (Xmsl_NetServerParam)obj;
                // The always-relevant fields are compared first; each optional group below is
                // entered only while result is still true and this value's protocol or flags
                // select it.
                bool result = true;

                result &= (m_oParamHdr == xmslNetServerParam.m_oParamHdr);
                result &= (m_uiBasePort == xmslNetServerParam.m_uiBasePort);
                result &= (m_uiRtspPort == xmslNetServerParam.m_uiRtspPort);
                result &= (m_uiMcastTTL == xmslNetServerParam.m_uiMcastTTL);
                result &= (m_eProtocol == xmslNetServerParam.m_eProtocol);
                result &= (m_oFrameSize == xmslNetServerParam.m_oFrameSize);
                result &= (m_oPixFmt == xmslNetServerParam.m_oPixFmt);
                result &= (m_szPath == xmslNetServerParam.m_szPath);
                result &= (m_szNetInterface == xmslNetServerParam.m_szNetInterface);
                result &= (m_bEnableAudio == xmslNetServerParam.m_bEnableAudio);
                result &= (m_bEnableVideo == xmslNetServerParam.m_bEnableVideo);
                result &= (m_bUseIPv6 == xmslNetServerParam.m_bUseIPv6);
                result &= (m_uiNetChannelOptions == xmslNetServerParam.m_uiNetChannelOptions);

                // The long path decides only when the short path is blank. If both short paths are
                // "" and the long paths differ, the values are unequal; if both short paths are
                // "live", the long paths are ignored.
                if (result && string.IsNullOrWhiteSpace(m_szPath)) result &= (m_szLongPath == xmslNetServerParam.m_szLongPath);

                if (result)
                {
                    // Only the address family chosen by m_bUseIPv6 is compared; that flag already
                    // matched, so both sides select the same array.
                    if (m_bUseIPv6)
                    {
                        // Lengths are compared first, then SequenceEqual checks the elements in
                        // order.
                        result &= (m_auiMcastAddrIPv6.Length == xmslNetServerParam.m_auiMcastAddrIPv6.Length);

                        if (result)
                        {
                            result &= m_auiMcastAddrIPv6.SequenceEqual(xmslNetServerParam.m_auiMcastAddrIPv6);
                        }
                    }
                    else
                    {
                        result &= (m_auiMcastAddr.Length == xmslNetServerParam.m_auiMcastAddr.Length);

                        if (result)
                        {
                            result &= m_auiMcastAddr.SequenceEqual(xmslNetServerParam.m_auiMcastAddr);
                        }
                    }
                }

                // Protocols already matched, so checking this side's protocol is enough to select
                // the RTMP-only fields on both values.
                if (result && m_eProtocol == NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtmp)
                {
                    result &= m_szRtmpPushLocation == xmslNetServerParam.m_szRtmpPushLocation;
                    result &= m_bEnableAuthentication == xmslNetServerParam.m_bEnableAuthentication;
                }

                // TS-only fields: the SRT enable flags are compared first, and the remaining SRT
                // settings only when SRT is on for both values.
                if (result && m_eProtocol == NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts)
                {
                    result &= m_bEnableSrt == xmslNetServerParam.m_bEnableSrt;

                    if (result && m_bEnableSrt)
                    {
                        result &= m_uiSrtLatencyMsec == xmslNetServerParam.m_uiSrtLatencyMsec;
                        result &= m_uiSrtKeyLength == xmslNetServerParam.m_uiSrtKeyLength;

                        // With a key length of 0, passphrases are ignored, so two unencrypted
                        // configurations with different stored passphrases compare equal.
                        if (result && m_uiSrtKeyLength != 0)
                        {
                            result &= m_szSrtPassphrase == xmslNetServerParam.m_szSrtPassphrase;
                        }

                        if (result)
                        {
                            result &= m_eSrtMode == xmslNetServerParam.m_eSrtMode;
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// The hash follows the same conditions as Equals, so any two values Equals treats as
            /// equal hash alike; fields skipped by Equals are skipped here too.
            /// </summary>
            public override int GetHashCode()
            {
                int hashCode = m_oParamHdr.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiBasePort.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiRtspPort.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiMcastTTL.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_eProtocol.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oFrameSize.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oPixFmt.GetHashCode();
                // A null short path makes the lifted sum null, and ?? resets the hash to 0 at this
                // point. Everything mixed in before the path is dropped, and mixing continues with
                // the later fields.
                hashCode = ((hashCode << 2 | hashCode >> (32 - 2)) + m_szPath?.GetHashCode()) ?? 0;
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_szNetInterface == null ? 0 : m_szNetInterface.GetHashCode());
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_bUseIPv6.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiNetChannelOptions.GetHashCode();

                // The long path is mixed in only when the short path is blank, matching the
                // condition in Equals.
                if (string.IsNullOrWhiteSpace(m_szPath)) hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_szLongPath == null ? 0 : m_szLongPath.GetHashCode());

                // Multicast elements are mixed in array order from whichever array m_bUseIPv6
                // selects.
                if (m_bUseIPv6)
                {
                    foreach (ushort addrElem in m_auiMcastAddrIPv6)
                    {
                        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + addrElem.GetHashCode();
                    }
                }
                else
                {
                    foreach (byte addrElem in m_auiMcastAddr)
                    {
                        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + addrElem.GetHashCode();
                    }
                }

                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_bEnableAudio.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_bEnableVideo.GetHashCode();

                if (m_eProtocol == NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtmp)
                {
                    hashCode = ((hashCode << 2 | hashCode >> (32 - 2)) + m_szRtmpPushLocation?.GetHashCode()) ?? 0;
                    // A true flag adds the bool hash (1); false adds 0.
                    hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_bEnableAuthentication == false ? 0 : m_bEnableAuthentication.GetHashCode());
                }
                else
                {
                    // For non-RTMP protocols the hash is shifted four bits, the amount the two
                    // RTMP steps apply, with nothing added.
                    hashCode = (hashCode << 4 | hashCode >> (32 - 4));
                }

                if (m_eProtocol == NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts)
                {
                    // In the TS branch the SRT enable flag contributes 1 when true and 0
                    // otherwise.
                    hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_bEnableSrt == false ? 0 : m_bEnableSrt.GetHashCode());

                    if (m_bEnableSrt)
                    {
                        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_uiSrtLatencyMsec == 0 ? 0 : m_uiSrtLatencyMsec.GetHashCode());
                        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_uiSrtKeyLength == 0 ? 0 : m_uiSrtKeyLength.GetHashCode());
                        // The default SRT mode adds nothing, so only non-default modes change the
                        // hash.
                        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_eSrtMode == Xmsl_SrtMode.XmslSrt_ModeDefault ? 0 : m_eSrtMode.GetHashCode());

                        // The passphrase is mixed in only for a non-zero key length, matching the
                        // condition in Equals; a null passphrase resets the hash to 0 at this
                        // step.
                        if (m_uiSrtKeyLength != 0)
                            hashCode = ((hashCode << 2 | hashCode >> (32 - 2)) + m_szSrtPassphrase?.GetHashCode()) ?? 0;
                        else
                            hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (0);
                    }
                    else
                    {
                        // With SRT disabled, a single six-bit shift-and-OR step replaces the SRT
                        // fields and adds nothing.
                        hashCode = (hashCode << 6 | hashCode >> (32 - 6)) + (0);
                    }
                }
                else
                {
                    // Non-TS protocols get one more two-bit step that adds zero.
                    hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (0);
                }

                return hashCode;
            }

            public override string ToString()
            {
                string mcastAddr = string.Empty;

                if (m_bUseIPv6)
                {
                    foreach (ushort addr in m_auiMcastAddrIPv6)
                    {
                        if (mcastAddr.Length > 0) mcastAddr += ":";
                        mcastAddr += addr.ToString("x");
                    }
                }
                else
                {
                    foreach (byte addr in m_auiMcastAddr)
                    {
                        if (mcastAddr.Length > 0) mcastAddr += ".";
                        mcastAddr += addr.ToString("D");
                    }
                }

                // A blank short path is replaced by the long path, null strings print as "none",
                // and the password is shown only as "****" or "none".
                string s = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                       "Header = [{0}], Frame size = {1}, Pixel format = {2}, Protocol = {3}, Base port = {4}, RTSP Port = '{5}', Path = '{6}', Multicast address = {7}, Multicast TTL = {8}, Net interface = {9}, Enable audio = {10}, Enable video = {11}, RTMP push location = {12}, Enable authentication = {13}, Username = {14}, Password = {15}",
                       m_oParamHdr, m_oFrameSize, m_oPixFmt, m_eProtocol, m_uiBasePort, m_uiRtspPort, string.IsNullOrWhiteSpace(m_szPath) ? m_szLongPath: m_szPath, mcastAddr, m_uiMcastTTL,
                       m_szNetInterface ?? "none", m_bEnableAudio, m_bEnableVideo, m_szRtmpPushLocation ?? "none", m_bEnableAuthentication, m_szUserName ?? "none", m_szPassword == null ? "none" : "****");

                //Note: SRT Mode must be last as it has been addedd in a version that
                //      maintained inter-version backwards compatibility
                s += string.Format("m_uiNetChannelOptions = {0}", m_uiNetChannelOptions);

                // SRT details appear only for the TS protocol: the latency, then either
                // "encryption OFF]" or the key length with a masked passphrase, then the
                // connection mode.
                if (m_eProtocol == NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts)
                {
                    s += ", Enable SRT = " + m_bEnableSrt;

                    if (m_bEnableSrt == true)
                    {
                        s += string.Format(" [SRT latency max = {0}", m_uiSrtLatencyMsec);

                        if (m_uiSrtKeyLength == 0)
                        {
                            s += "encryption OFF]";
                        }
                        else
                        {
                            // The passphrase prints as "****" when set and as empty when null, so
                            // its text never reaches the log.
                            s += string.Format("key length = {0}, pass phrase = '{1}']", m_uiSrtKeyLength, m_szSrtPassphrase == null ? string.Empty : "****");
                        }

                        s += string.Format(", connection mode = {0}", m_eSrtMode);
                    }
                }

                return s;
            }
        }

        /// <summary>
        /// Extended network server parameters; each optional field is guarded by its own bit in
        /// m_uiActiveParams, and an inactive field is ignored everywhere.
        /// </summary>
        public struct Xmsl_NetServerParamEx
        {
            public NetServerExActiveParams m_uiActiveParams;

            public uint m_uiRtmpTimeout;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 120)]
            public string m_szHlsFolder;

            public uint m_uiHlsDuration;

            public uint m_uiHlsCount;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 92)]
            public string m_szHlsMaster;

            static public bool operator ==(Xmsl_NetServerParamEx value1, Xmsl_NetServerParamEx value2)
            {
                return value1.Equals(value2);
            }

            static public bool operator !=(Xmsl_NetServerParamEx value1, Xmsl_NetServerParamEx value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_NetServerParamEx value = (Xmsl_NetServerParamEx)obj;

                bool result = true;

                // The masks are compared first, so the per-field checks below only need this
                // side's mask. If both masks hold only m_bHlsCount, only the counts are compared
                // and differing HLS folders are ignored.
                result &= (m_uiActiveParams == value.m_uiActiveParams);

                if (result && m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bRtmpTimeout))
                {
                    result &= (m_uiRtmpTimeout == value.m_uiRtmpTimeout);
                }

                if (result && m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsFolder))
                {
                    result &= m_szHlsFolder == value.m_szHlsFolder;
                }

                if (result && m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsDuration))
                {
                    result &= m_uiHlsDuration == value.m_uiHlsDuration;
                }

                if (result && m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsCount))
                {
                    result &= m_uiHlsCount == value.m_uiHlsCount;
                }

                if (result && m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsMaster))
                {
                    result &= m_szHlsMaster == value.m_szHlsMaster;
                }

                return result;
            }

            public override int GetHashCode()
            {
                int hashCode = m_uiActiveParams.GetHashCode();

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bRtmpTimeout))
                {
                    hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiRtmpTimeout.GetHashCode();
                }

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsFolder))
                {
                    // A null HLS folder makes the lifted sum null, so ?? resets the hash to 0 here
                    // and drops the earlier contributions; the same applies to the master playlist
                    // name below.
                    hashCode = ((hashCode << 2 | hashCode >> (32 - 2)) + m_szHlsFolder?.GetHashCode()) ?? 0;
                }

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsDuration))
                {
                    hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiHlsDuration.GetHashCode();
                }

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsCount))
                {
                    hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiHlsCount.GetHashCode();
                }

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsMaster))
                {
                    hashCode = ((hashCode << 2 | hashCode >> (32 - 2)) + m_szHlsMaster?.GetHashCode()) ?? 0;
                }

                return hashCode;
            }

            public override string ToString()
            {
                // Each optional field is appended only when its flag is set, so the output lists
                // exactly the active settings.
                string netServerExParamString = string.Format("Active Params = {0}", m_uiActiveParams);

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bRtmpTimeout))
                    netServerExParamString += string.Format(", RTMP timeout = {0}", m_uiRtmpTimeout);

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsFolder))
                    netServerExParamString += ", HLS folder = " + m_szHlsFolder;

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsDuration))
                    netServerExParamString += string.Format(", HLS duration = {0}", m_uiHlsDuration);

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsCount))
                    netServerExParamString += string.Format(", HLS count = {0}", m_uiHlsCount);

                if (m_uiActiveParams.HasFlag(NetServerExActiveParams.m_bHlsMaster))
                    netServerExParamString += ", HLS master playlist name = " + m_szHlsMaster;

                return netServerExParamString;
            }
        }

        #endregion NetServer

        #region WriteFile

        /// <summary>
        /// File-writing output parameters; every field is compared and hashed unconditionally, with
        /// no flag gating.
        /// </summary>
        public struct Xmsl_WriteFileParam
        {
            public Xmsl_ModuleParamHdr m_oParamHdr;

            public Xmsl_Size m_oFrameSize;

            public Xmsl_PixelFormat m_oPixFmt;

            /// <summary>
            /// The directory has a 120-character inline buffer and the base name a 20-character
            /// one; these sizes fix the marshalled layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 120)]
            public string m_szDir;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string m_szBaseName;

            public Xmsl_DateFormat m_eDateFormat;

            public Xmsl_VideoFileFormat m_eFileFormat;

            /// <summary>
            /// Maximum time in seconds, printed with an "s" suffix by ToString.
            /// </summary>
            public uint  m_uiMaxTimeSecs;

            public WriteFileParamFlags m_oFlags;


            static public bool operator ==(Xmsl_WriteFileParam value1, Xmsl_WriteFileParam value2)
            {
                return value1.Equals(value2);
            }

            static public bool operator !=(Xmsl_WriteFileParam value1, Xmsl_WriteFileParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_WriteFileParam value = (Xmsl_WriteFileParam)obj;

                // All nine fields must match; strings use ordinal ==, so null and empty differ.
                bool result = true;

                result &= m_oParamHdr == value.m_oParamHdr;
                result &= m_oFrameSize == value.m_oFrameSize;
                result &= m_oPixFmt == value.m_oPixFmt;
                result &= m_szDir == value.m_szDir;
                result &= m_szBaseName == value.m_szBaseName;
                result &= m_eDateFormat == value.m_eDateFormat;
                result &= m_eFileFormat == value.m_eFileFormat;
                result &= m_uiMaxTimeSecs == value.m_uiMaxTimeSecs;
                result &= m_oFlags == value.m_oFlags;

                return result;
            }

            public override int GetHashCode()
            {
                int hashCode = m_oParamHdr.GetHashCode();

                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oFrameSize.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oPixFmt.GetHashCode() ;
                // Null strings contribute 0 through the conditional, which keeps the earlier hash
                // bits instead of resetting them.
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_szDir == null ? 0 : m_szDir.GetHashCode());
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (m_szBaseName == null ? 0 : m_szBaseName.GetHashCode());
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_eDateFormat.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_eFileFormat.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_uiMaxTimeSecs.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oFlags.GetHashCode();

                return hashCode;
            }

            public override string ToString()
            {
                // Directory and base name are quoted so that empty or space-padded values remain
                // visible in the output.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Header = [{0}], Frame size = {1}, Pixel format = {2}, File directory = '{3}', Base name = '{4}', Date format = {5}, File format = {6}, Max time = {7}s, Flags= {8}",
                    m_oParamHdr, m_oFrameSize, m_oPixFmt, m_szDir, m_szBaseName, m_eDateFormat, m_eFileFormat, m_uiMaxTimeSecs, m_oFlags);
            }
        }

        #endregion WriteFile

        #region External

        /// <summary>
        /// Parameters for an external output, which receives a buffer callback and a user-data
        /// pointer; pixel format and color space share one packed int.
        /// </summary>
        public struct Xmsl_ExternalParam
        {
            public Xmsl_ModuleParamHdr m_oParamHdr;

            public Xmsl_Size m_oFrameSize;

            /// <summary>
            /// Packed pixel format and color space; it is compared as a single int and only split
            /// for display in ToString.
            /// </summary>
            public int m_oPixelFormatAndColorSpace;

            public Xmsl_FrameRate m_oFrameRate;

            /// <summary>
            /// The callback is not part of Equals or GetHashCode.
            /// </summary>
            public Xmsl_NextBufferCb m_pfnNextBufferCb;

            /// <summary>
            /// The user-data pointer is compared by address in Equals but left out of the hash,
            /// which still keeps equal values hashing alike.
            /// </summary>
            public IntPtr m_pvUserDataCb;

            static public bool operator ==(Xmsl_ExternalParam value1, Xmsl_ExternalParam value2)
            {
                return value1.Equals(value2);
            }
            static public bool operator !=(Xmsl_ExternalParam value1, Xmsl_ExternalParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_ExternalParam value = (Xmsl_ExternalParam)obj;

                bool result = true;

                // Equality needs the header, packed format, size, rate and user-data address to
                // match; two values with different callbacks but identical other fields compare
                // equal.
                result &= m_oParamHdr == value.m_oParamHdr;
                result &= m_oPixelFormatAndColorSpace == value.m_oPixelFormatAndColorSpace;
                result &= m_oFrameSize == value.m_oFrameSize;
                result &= m_oFrameRate == value.m_oFrameRate;
                result &= m_pvUserDataCb == value.m_pvUserDataCb;

                return result;
            }

            public override int GetHashCode()
            {
                // Only the header, size, packed format and rate are mixed, all of which Equals
                // also compares, so the hash never splits equal values.
                int hashCode = m_oParamHdr.GetHashCode();

                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oFrameSize.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oPixelFormatAndColorSpace.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + m_oFrameRate.GetHashCode();

                return hashCode;
            }

            public override string ToString()
            {
                Xmsl_PixelFormat currentPixFmt;
                Xmsl_ColorSpace currentColorSpace;
                // Unpacks the combined int into the pixel format and color space that the string
                // prints separately.
                ExtractPixelFormatAndColorSpaceFromCombined(m_oPixelFormatAndColorSpace, out currentPixFmt, out currentColorSpace);

                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "Header = [{0}], Frame size = {1}, Pixel format = {2}, Color Space = {3}, Frame rate = {4}",
                 m_oParamHdr, m_oFrameSize, currentPixFmt, currentColorSpace, m_oFrameRate);
            }
        }

        #endregion External
    }
}
