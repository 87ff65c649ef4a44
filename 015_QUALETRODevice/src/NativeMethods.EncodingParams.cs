/*
 * Packed, sequential-layout parameter structs for module headers, audio, compositor, GOP,
 * rate-control and encoding settings, each with value equality, a hash and an invariant-culture
 * description. Several structs embed others, such as the module header inside the audio and
 * compositor params, or GOP and RateControl inside the encoding params. Their Equals, GetHashCode
 * and ToString call the embedded struct's own members. Structs that carry an active-parameters
 * flag set first require the flag sets to match, then compare, hash and print only the members
 * whose flag is on. Xmsl_EncodingParam passes its flag set down to RateControl's flag-aware
 * overloads, so the same gating reaches nested fields.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALETRO.Device
{
    internal partial class NativeMethods
    {
        /// <summary>
        /// Sequential layout with Pack = 1 lays the fields out in declaration order with no padding
        /// between them. The order and types of these fields therefore fix the memory image seen on
        /// the native side, and reordering, adding or retyping a field changes that image for every
        /// caller.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_ExternalAudioParam
        {
            /// <summary>
            /// The header comes first here, as in Xmsl_CompositorParam. Its equality and hash come
            /// from Xmsl_ModuleParamHdr further down, which compares the module type and the
            /// private-data pointer.
            /// </summary>
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public Xmsl_AudioFormat m_eAudioFormat;
            public uint m_uiSamplesPerBuffer;
            /// <summary>
            /// The callback and the user-data pointer take part in Equals and GetHashCode but are
            /// left out of ToString. Two values that print identically can still be unequal.
            /// </summary>
            public Xmsl_NextBufferCb m_pfnNextBufferCb;
            public IntPtr m_pvUserDataCb;

            /// <summary>
            /// Both operators route through Equals. Changing which fields Equals compares changes
            /// == and != as well, and GetHashCode must be changed with it.
            /// </summary>
            public static bool operator ==(Xmsl_ExternalAudioParam value1, Xmsl_ExternalAudioParam value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_ExternalAudioParam value1, Xmsl_ExternalAudioParam value2)
            {
                return !(value1 == value2);
            }

            /// <summary>
            /// Null or an object of any other runtime type returns false before the unboxing cast.
            /// The cast below therefore cannot throw an InvalidCastException.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_ExternalAudioParam param = (Xmsl_ExternalAudioParam)obj;
                // All five fields must match. The callback and the user-data pointer are compared
                // with their own == operators.
                bool res = this.m_oParamHdr == param.m_oParamHdr &&
                    this.m_eAudioFormat == param.m_eAudioFormat &&
                    this.m_uiSamplesPerBuffer == param.m_uiSamplesPerBuffer &&
                    this.m_pfnNextBufferCb == param.m_pfnNextBufferCb &&
                    this.m_pvUserDataCb == param.m_pvUserDataCb;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    // Each step shifts the running hash left two bits, ORs in its top bits shifted
                    // down by thirty, then adds the next field's hash. For a non-negative hash
                    // this is a two-bit left rotation, e.g. 0x40000001 becomes 0x00000004 | 1 = 5
                    // before the add. Reordering these steps changes the hash values but not their
                    // agreement with Equals.
                    int hash = this.m_oParamHdr.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_eAudioFormat.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiSamplesPerBuffer.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_pfnNextBufferCb.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_pvUserDataCb.GetHashCode();

                    return hash;
                }
            }

            /// <summary>
            /// Only the header, format and samples-per-buffer are printed. The callback and user
            /// data are never shown.
            /// </summary>
            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Header = [{0}], Audio Format = {1}, Sample Per Buffer = {2}",
                    this.m_oParamHdr, this.m_eAudioFormat, this.m_uiSamplesPerBuffer);
            }
        }

        /// <summary>
        /// Same packed, sequential layout rule as the audio params. The five fields below define
        /// the native image in this order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_CompositorParam
        {
            public Xmsl_ModuleParamHdr m_oParamHdr;
            public Xmsl_Size m_oFrameSize;
            public Xmsl_PixelFormat m_oPixFmt;
            public Xmsl_FrameRate m_oFrameRate;
            public Xmsl_ArgbPixel m_oBkColor;

            public static bool operator ==(Xmsl_CompositorParam value1, Xmsl_CompositorParam value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_CompositorParam value1, Xmsl_CompositorParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_CompositorParam param = (Xmsl_CompositorParam)obj;
                // The comparison order differs from the field order. Since every term is joined
                // with &&, the order only affects which check short-circuits first, not the
                // result.
                bool res = this.m_oParamHdr == param.m_oParamHdr &&
                    this.m_oBkColor == param.m_oBkColor &&
                    this.m_oPixFmt == param.m_oPixFmt &&
                    this.m_oFrameRate == param.m_oFrameRate &&
                    this.m_oFrameSize == param.m_oFrameSize;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    // The hash mixes the fields in the same order Equals compares them: header,
                    // background colour, pixel format, frame rate, frame size. Equal values always
                    // produce equal hashes.
                    int hash = this.m_oParamHdr.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oBkColor.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oPixFmt.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oFrameRate.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oFrameSize.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                // The output lists the fields in declaration order, unlike Equals and GetHashCode.
                // The header is wrapped in brackets because its own ToString contains commas.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Header = [{0}], Frame size = {1}, Pixel format = {2}, Frame rate = {3}, Background color = {4}",
                    this.m_oParamHdr, this.m_oFrameSize, this.m_oPixFmt, this.m_oFrameRate, this.m_oBkColor);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_CompositorExLowLatency
        {
            /// <summary>
            /// A single uint, so the packed struct occupies four bytes.
            /// </summary>
            public uint m_uiSliceCount;

            public static bool operator ==(Xmsl_CompositorExLowLatency value1, Xmsl_CompositorExLowLatency value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_CompositorExLowLatency value1, Xmsl_CompositorExLowLatency value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_CompositorExLowLatency param = (Xmsl_CompositorExLowLatency)obj;
                // With one field, equality is just the slice count.
                bool res = m_uiSliceCount == param.m_uiSliceCount;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    // A uint's hash is its bit pattern read as an int. A slice count of 4 hashes
                    // to 4, while a count above int.MaxValue hashes to a negative number.
                    int hash = this.m_uiSliceCount.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Slice count = {0}", this.m_uiSliceCount);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_CompositorParamEx
        {
            /// <summary>
            /// CompositorExActiveParams is an enum used as a flag set (HasFlag is called on it). It
            /// decides whether m_oLowLatency is meaningful, and the equality, hash and text below
            /// ignore the low-latency block unless its flag is set.
            /// </summary>
            public CompositorExActiveParams m_uiActiveParams;
            public Xmsl_CompositorExLowLatency m_oLowLatency;

            public static bool operator ==(Xmsl_CompositorParamEx value1, Xmsl_CompositorParamEx value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_CompositorParamEx value1, Xmsl_CompositorParamEx value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_CompositorParamEx param = (Xmsl_CompositorParamEx)obj;
                // Flag sets must match exactly before anything else is compared. Once they do,
                // both sides have the low-latency flag in the same state, so checking only this
                // instance's flag is enough.
                bool res = m_uiActiveParams == param.m_uiActiveParams;
                if (res && m_uiActiveParams.HasFlag(NativeMethods.CompositorExActiveParams.m_bLowLatency))
                {
                    // Reached only when the low-latency flag is on. Example: both sides have no
                    // flags and slice counts 2 and 8; they compare equal because the slice counts
                    // are never looked at.
                    res = m_oLowLatency == param.m_oLowLatency;
                }
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_uiActiveParams.GetHashCode();
                    // The low-latency hash is folded in under the same flag condition Equals uses.
                    // Values that Equals treats as equal because the block is inactive also hash
                    // alike.
                    if (m_uiActiveParams.HasFlag(NativeMethods.CompositorExActiveParams.m_bLowLatency))
                    {
                        hash = ((hash << 2) | (hash >> 30)) + this.m_oLowLatency.GetHashCode();
                    }

                    return hash;
                }
            }

            public override string ToString()
            {
                // The flag set itself is not printed, only the low-latency block or a fixed
                // message when that block is inactive.
                if (m_uiActiveParams.HasFlag(NativeMethods.CompositorExActiveParams.m_bLowLatency))
                {
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "Low Latency = [{0}]", this.m_oLowLatency);
                }
                else
                {
                    return "No extended compositor parameters specified";
                }
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_ModuleParamHdr
        {
            /// <summary>
            /// The module type and a raw pointer. Equality compares the pointer value, not the
            /// memory it points to.
            /// </summary>
            public Xmsl_ModuleType m_eType;
            public IntPtr m_pvPrivateData;

            public static bool operator ==(Xmsl_ModuleParamHdr value1, Xmsl_ModuleParamHdr value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_ModuleParamHdr value1, Xmsl_ModuleParamHdr value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_ModuleParamHdr param = (Xmsl_ModuleParamHdr)obj;
                bool res = this.m_eType == param.m_eType &&
                    this.m_pvPrivateData == param.m_pvPrivateData;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_eType.GetHashCode();
                    // Example with a type hash of 3 and a pointer hash of 0: 3 becomes 12 | 0 =
                    // 12, then 12 + 0 = 12.
                    hash = ((hash << 2) | (hash >> 30)) + this.m_pvPrivateData.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Type = {0}, Private data = {1}", this.m_eType, this.m_pvPrivateData);
            }
        }

        /// <summary>
        /// Two uint intervals laid out back to back, eight bytes in the packed layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GOP
        {
            public uint m_uiIFrameInterval;
            public uint m_uiPFrameInterval;

            public static bool operator ==(GOP value1, GOP value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(GOP value1, GOP value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                GOP gop = (GOP)obj;
                // Both intervals must match; there is no flag gating inside GOP itself.
                bool res = this.m_uiIFrameInterval == gop.m_uiIFrameInterval &&
                    this.m_uiPFrameInterval == gop.m_uiPFrameInterval;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_uiIFrameInterval.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiPFrameInterval.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "I frame interval = {0}, P frame interval = {1}", this.m_uiIFrameInterval, this.m_uiPFrameInterval);
            }
        }

        /// <summary>
        /// Rate-control settings embedded in Xmsl_EncodingParam. Whether the max bitrate and max
        /// latency count in comparisons depends on the mode and, in the flag-aware overloads, on
        /// the caller's VideoEncodingActiveParams.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RateControl
        {
            public Xmsl_EncodeMode m_eMode;
            public uint m_uiQpMin;
            public uint m_uiQpMax;
            /// <summary>
            /// UnmanagedType.Bool marshals the flag as a four-byte Win32 BOOL, so this field takes
            /// four bytes in the native image rather than one.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bSkipFrame;
            public uint m_uiMaxBitRate;
            /// <summary>
            /// The max latency is only considered when the mode is XmslEncMode_RateCtlHiQuality
            /// (and, in the flag-aware overloads, when the max-latency flag is set). In other modes
            /// its value is ignored by equality and hashing.
            /// </summary>
            public uint m_uiMaxLatency;

            public static bool operator ==(RateControl value1, RateControl value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(RateControl value1, RateControl value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                RateControl rateControl = (RateControl)obj;
                // Without a flag set, the max bitrate is always compared and the max latency only
                // in high-quality mode. GetHashCode() uses the same rule, so the two stay
                // consistent.
                bool res = this.m_eMode == rateControl.m_eMode &&
                    this.m_uiQpMin == rateControl.m_uiQpMin &&
                    this.m_uiQpMax == rateControl.m_uiQpMax &&
                    this.m_bSkipFrame == rateControl.m_bSkipFrame &&
                    this.m_uiMaxBitRate == rateControl.m_uiMaxBitRate;
                if (res && this.m_eMode == Xmsl_EncodeMode.XmslEncMode_RateCtlHiQuality)
                {
                    res = this.m_uiMaxLatency == rateControl.m_uiMaxLatency;
                }
                return res;
            }

            /// <summary>
            /// This overload lets the enclosing encoding params gate fields by their own
            /// active-parameter flags. The caller must pass a flag set that describes both values;
            /// Xmsl_EncodingParam passes its own after checking that both sides' sets are equal.
            /// </summary>
            public bool Equals(object obj, VideoEncodingActiveParams encodingActiveParams)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                RateControl rateControl = (RateControl)obj;
                bool res = this.m_eMode == rateControl.m_eMode &&
                    this.m_uiQpMin == rateControl.m_uiQpMin &&
                    this.m_uiQpMax == rateControl.m_uiQpMax &&
                    this.m_bSkipFrame == rateControl.m_bSkipFrame;
                // The max bitrate counts only when its flag is on and the constant-bitrate flag is
                // off. Example: with m_bMaxBitRate and m_bCbr both set, bitrates of 5000 and 8000
                // still compare equal.
                if (res && encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bMaxBitRate) &&
                    !encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bCbr))
                {
                    res = this.m_uiMaxBitRate == rateControl.m_uiMaxBitRate;
                }
                // The max latency counts only in high-quality mode with the max-latency flag set.
                // Both sides already share the same mode, because the mode was compared above.
                if (res && this.m_eMode == Xmsl_EncodeMode.XmslEncMode_RateCtlHiQuality && 
                    encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bMaxLatency))
                {
                    res = this.m_uiMaxLatency == rateControl.m_uiMaxLatency;
                }
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    // Unlike the flag-aware overload, this hash always includes the max bitrate.
                    // It mirrors Equals(object), not Equals(object, flags), so the two pairs must
                    // not be mixed.
                    int hash = this.m_eMode.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiQpMin.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiQpMax.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_bSkipFrame.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiMaxBitRate.GetHashCode();
                    if (this.m_eMode == Xmsl_EncodeMode.XmslEncMode_RateCtlHiQuality)
                    {
                        hash = ((hash << 2) | (hash >> 30)) + this.m_uiMaxLatency.GetHashCode();
                    }

                    return hash;
                }
            }

            /// <summary>
            /// Hash counterpart of Equals(object, flags). It skips the max bitrate and max latency
            /// under exactly the same conditions, so values equal under a given flag set hash
            /// equally under it.
            /// </summary>
            public int GetHashCode(VideoEncodingActiveParams encodingActiveParams)
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_eMode.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiQpMin.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiQpMax.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_bSkipFrame.GetHashCode();
                    if (encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bMaxBitRate) &&
                        !encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bCbr))
                    {
                        hash = ((hash << 2) | (hash >> 30)) + this.m_uiMaxBitRate.GetHashCode();
                    }
                    if (this.m_eMode == Xmsl_EncodeMode.XmslEncMode_RateCtlHiQuality &&
                        encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bMaxLatency))
                    {
                        hash = ((hash << 2) | (hash >> 30)) + this.m_uiMaxLatency.GetHashCode();
                    }

                    return hash;
                }
            }

            /// <summary>
            /// This plain form always prints the max bitrate and never prints the max latency,
            /// whatever the mode.
            /// </summary>
            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Rate control mode = {0}, QP min = {1}, QP max = {2}, Skip frames = {3}, Max bitrate = {4}",
                    this.m_eMode, this.m_uiQpMin, this.m_uiQpMax, this.m_bSkipFrame, this.m_uiMaxBitRate);
            }

            /// <summary>
            /// The flag-aware form appends the max bitrate and max latency only under the
            /// conditions Equals(object, flags) uses, so the text shows just the fields that count.
            /// </summary>
            public string ToString(VideoEncodingActiveParams encodingActiveParams)
            {
                string res = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Rate control mode = {0}, QP min = {1}, QP max = {2}, Skip frames = {3}",
                    this.m_eMode, this.m_uiQpMin, this.m_uiQpMax, this.m_bSkipFrame);
                if (encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bMaxBitRate) &&
                    !encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bCbr))
                {
                    res += ", Max bitrate = " + this.m_uiMaxBitRate;
                }
                if (this.m_eMode == Xmsl_EncodeMode.XmslEncMode_RateCtlHiQuality &&
                    encodingActiveParams.HasFlag(VideoEncodingActiveParams.m_bMaxLatency))
                {
                    res += ", Max latency = " + this.m_uiMaxLatency;
                }

                return res;
            }
        }

        /// <summary>
        /// Pairs a module type with an extended display parameter block. Equality, hash and text
        /// combine the type with the nested block's own operators.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_DisplayParamExTyped
        {
            public Xmsl_ModuleType m_eType;
            public Xmsl_DisplayParamEx m_oDisplayParamEx;

            public static bool operator ==(Xmsl_DisplayParamExTyped value1, Xmsl_DisplayParamExTyped value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_DisplayParamExTyped value1, Xmsl_DisplayParamExTyped value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_DisplayParamExTyped param = (Xmsl_DisplayParamExTyped)obj;
                // The type and the nested block must both match. The nested comparison is whatever
                // == Xmsl_DisplayParamEx defines.
                bool res = this.m_eType == param.m_eType &&
                    this.m_oDisplayParamEx == param.m_oDisplayParamEx;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_eType.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oDisplayParamEx.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Type = {0}, [{1}]",
                    this.m_eType, this.m_oDisplayParamEx);
            }
        }

        /// <summary>
        /// Pairs a module type with the Xmsl_CompositorParamEx above, so the low-latency gating of
        /// that struct applies inside this one as well.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_CompositorParamExTyped
        {
            public Xmsl_ModuleType m_eType;
            public Xmsl_CompositorParamEx m_oCompositorParamEx;

            public static bool operator ==(Xmsl_CompositorParamExTyped value1, Xmsl_CompositorParamExTyped value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_CompositorParamExTyped value1, Xmsl_CompositorParamExTyped value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_CompositorParamExTyped param = (Xmsl_CompositorParamExTyped)obj;
                // The nested == ignores the slice count when the low-latency flag is off, so two
                // typed values can be equal with different slice counts.
                bool res = this.m_eType == param.m_eType &&
                    this.m_oCompositorParamEx == param.m_oCompositorParamEx;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_eType.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oCompositorParamEx.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Type = {0}, [{1}]",
                    this.m_eType, this.m_oCompositorParamEx);
            }
        }

        /// <summary>
        /// Pairs a module type with an extended net-server block, in the same shape as the other
        /// typed wrappers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_NetServerParamExTyped
        {
            public Xmsl_ModuleType m_eType;
            public Xmsl_NetServerParamEx m_oNetServerParamEx;

            public static bool operator ==(Xmsl_NetServerParamExTyped value1, Xmsl_NetServerParamExTyped value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_NetServerParamExTyped value1, Xmsl_NetServerParamExTyped value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_NetServerParamExTyped param = (Xmsl_NetServerParamExTyped)obj;
                // The type and the nested block must both match, using Xmsl_NetServerParamEx's own
                // equality.
                bool res = this.m_eType == param.m_eType &&
                    this.m_oNetServerParamEx == param.m_oNetServerParamEx;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_eType.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oNetServerParamEx.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Type = {0}, [{1}]",
                    this.m_eType, this.m_oNetServerParamEx);
            }
        }

        /// <summary>
        /// Pairs a module type with an extended audio-capture block, in the same shape as the other
        /// typed wrappers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_AudioCaptureParamExTyped
        {
            public Xmsl_ModuleType m_eType;
            public Xmsl_AudioCaptureParamEx m_oAudioCaptureParamEx;

            public static bool operator ==(Xmsl_AudioCaptureParamExTyped value1, Xmsl_AudioCaptureParamExTyped value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_AudioCaptureParamExTyped value1, Xmsl_AudioCaptureParamExTyped value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_AudioCaptureParamExTyped param = (Xmsl_AudioCaptureParamExTyped)obj;
                // The type and the nested block must both match, using Xmsl_AudioCaptureParamEx's
                // own equality.
                bool res = this.m_eType == param.m_eType &&
                    this.m_oAudioCaptureParamEx == param.m_oAudioCaptureParamEx;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_eType.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_oAudioCaptureParamEx.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Type = {0}, [{1}]",
                    this.m_eType, this.m_oAudioCaptureParamEx);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_EncodingParam
        {
            /// <summary>
            /// VideoEncodingActiveParams is a flag set saying which of the members below are in
            /// use. It is also passed into RateControl so the nested max-bitrate and max-latency
            /// gating uses the same flags.
            /// </summary>
            public VideoEncodingActiveParams m_uiActiveParams;
            public uint m_uiTargetBitRate;
            public Xmsl_EncodeProfile m_eProfile;
            public GOP m_oGop;
            public RateControl m_oRateCtl;
            public Xmsl_EncodeLevel m_eMinimumLevel;

            public static bool operator ==(Xmsl_EncodingParam value1, Xmsl_EncodingParam value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_EncodingParam value1, Xmsl_EncodingParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
              if (obj == null)
              {
                return false;
              }

              if (this.GetType() != obj.GetType())
              {
                return false;
              }

              Xmsl_EncodingParam param = (Xmsl_EncodingParam)obj;
              // Matching flag sets come first. They guarantee that the single flag set passed to
              // RateControl describes both values, and that each member check below applies to
              // both sides alike.
              bool res = m_uiActiveParams == param.m_uiActiveParams;
              if (res && m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bRateCtl))
              {
                // Uses the flag-aware RateControl comparison, not ==. The max bitrate and max
                // latency are therefore compared only when those flags allow it.
                res = m_oRateCtl.Equals(param.m_oRateCtl, m_uiActiveParams);
              }
              if (res && m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bTargetBitRate))
              {
                // Each gated check runs only while res is still true. The first mismatch stops all
                // later comparisons.
                res = m_uiTargetBitRate == param.m_uiTargetBitRate;
              }
              if (res && m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bProfile))
              {
                res = m_eProfile == param.m_eProfile;
              }
              if (res && m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bGop))
              {
                // A flag such as m_bForceCavlc has no member of its own. It still affects equality
                // because it is part of the flag set compared above.
                res = m_oGop == param.m_oGop;
              }
              if (res && m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bMinimumLevel))
              {
                res = m_eMinimumLevel == param.m_eMinimumLevel;
              }
              return res;
            }

            public override int GetHashCode()
            {
              // Overflow is not a concern.
              unchecked
              {
                // This hash covers only active members, so values Equals treats as equal also hash
                // equal. Inactive members may hold any bits without changing the result.
                int hash = m_uiActiveParams.GetHashCode();
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bRateCtl))
                {
                  // Calls RateControl's flag-aware hash, matching the flag-aware Equals used
                  // above.
                  hash = ((hash << 2) | (hash >> 30)) + m_oRateCtl.GetHashCode(m_uiActiveParams);
                }
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bTargetBitRate))
                {
                  hash = ((hash << 2) | (hash >> 30)) + m_uiTargetBitRate.GetHashCode();
                }
                // GOP is hashed before the profile here, while Equals compares the profile first.
                // Consistency with Equals only needs the same set of fields, but changing this
                // order changes the hash values.
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bGop))
                {
                  hash = ((hash << 2) | (hash >> 30)) + m_oGop.GetHashCode();
                }
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bProfile))
                {
                  hash = ((hash << 2) | (hash >> 30)) + m_eProfile.GetHashCode();
                }
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bMinimumLevel))
                {
                  hash = ((hash << 2) | (hash >> 30)) + m_eMinimumLevel.GetHashCode();
                }

                return hash;
              }
            }

            public override string ToString()
            {
                // The text starts empty, and each active section adds a ", " separator only when
                // something is already present.
                string res = string.Empty;
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bRateCtl))
                {
                    // The nested rate control is printed with the flag-aware ToString, so gated
                    // fields appear only when active.
                    res = "Rate control = [" + m_oRateCtl.ToString(m_uiActiveParams) + "]";
                }
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bTargetBitRate))
                {
                    if (res.Length > 0)
                    {
                        res += ", ";
                    }
                    res += "Target bitrate = " + m_uiTargetBitRate;
                }
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bProfile))
                {
                    if (res.Length > 0)
                    {
                        res += ", ";
                    }
                    res += "Profile = " + m_eProfile;
                }
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bGop))
                {
                    if (res.Length > 0)
                    {
                        res += ", ";
                    }
                    res += "GOP = [" + m_oGop + "]";
                }
                // The Force CAVLC state is appended on every call, preceded by a space rather than
                // a comma. Example: with only the target-bitrate flag and a value of 4000, the
                // text so far becomes "Target bitrate = 4000 Force CAVLC = False".
                res += " Force CAVLC = " + m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bForceCavlc);
                if (m_uiActiveParams.HasFlag(VideoEncodingActiveParams.m_bMinimumLevel))
                {
                    // Because the Force CAVLC part always makes res non-empty, the minimum level
                    // is always preceded by ", ".
                    if (res.Length > 0)
                    {
                        res += ", ";
                    }
                    res += "Minimum level = [" + m_eMinimumLevel + "]";
                }

                return res;
            }
        }

        /// <summary>
        /// Dynamic encoding settings with their own flag set, DynEncodingActiveParams. They carry a
        /// target bitrate, a GOP and a QP-only rate control.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Xmsl_DynEncodingParam
        {
            public DynEncodingActiveParams m_uiActiveParams;
            public uint m_uiTargetBitRate;
            public GOP m_oGop;
            public DynamicRateControl m_oRateCtl;

            public static bool operator ==(Xmsl_DynEncodingParam value1, Xmsl_DynEncodingParam value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_DynEncodingParam value1, Xmsl_DynEncodingParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                Xmsl_DynEncodingParam param = (Xmsl_DynEncodingParam)obj;
                // After the flag sets match, the GOP, rate control and target bitrate are each
                // compared only if their flag is on. The rate control uses DynamicRateControl's
                // ==.
                bool res = this.m_uiActiveParams == param.m_uiActiveParams;
                if (res && m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bGop))
                {
                    res = this.m_oGop == param.m_oGop;
                }
                if (res && m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bRateCtl))
                {
                    res = this.m_oRateCtl == param.m_oRateCtl;
                }
                if (res && m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bTargetBitRate))
                {
                    res = this.m_uiTargetBitRate == param.m_uiTargetBitRate;
                }
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    int hash = this.m_uiActiveParams.GetHashCode();
                    // Every member still takes a mixing step, adding 0 when its flag is off.
                    // Example: with only the target-bitrate flag set, the GOP and rate-control
                    // steps rotate the hash and add nothing.
                    hash = ((hash << 2) | (hash >> 30)) + (m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bGop) ? this.m_oGop.GetHashCode() : 0);
                    hash = ((hash << 2) | (hash >> 30)) + (m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bRateCtl) ? this.m_oRateCtl.GetHashCode() : 0);
                    hash = ((hash << 2) | (hash >> 30)) + (m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bTargetBitRate) ? this.m_uiTargetBitRate.GetHashCode() : 0);

                    return hash;
                }
            }

            public override string ToString()
            {
                // The flag set is printed first, using the enum's own text form. Active members
                // follow, each with a ", " separator.
                string result = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Enabled flags = {0}",
                    this.m_uiActiveParams);

                if (m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bGop))
                {
                    result += ", GOP = [" + m_oGop + "]";
                }
                if (m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bRateCtl))
                {
                    result += ", Rate control = [" + m_oRateCtl + "]";
                }
                if (m_uiActiveParams.HasFlag(DynEncodingActiveParams.m_bTargetBitRate))
                {
                    // The target bitrate is printed with a "kb/s" suffix.
                    result += ", Target bitrate = " + this.m_uiTargetBitRate + " kb/s";
                }
                return result;
            }
        }

        /// <summary>
        /// Only a QP minimum and maximum, embedded in Xmsl_DynEncodingParam. Unlike RateControl
        /// there is no mode, bitrate or latency gating.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DynamicRateControl
        {
            public uint m_uiQpMin;
            public uint m_uiQpMax;

            public static bool operator ==(DynamicRateControl value1, DynamicRateControl value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(DynamicRateControl value1, DynamicRateControl value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.GetType() != obj.GetType())
                {
                    return false;
                }

                DynamicRateControl param = (DynamicRateControl)obj;
                // Both QP bounds must match.
                bool res = this.m_uiQpMin == param.m_uiQpMin &&
                    this.m_uiQpMax == param.m_uiQpMax;
                return res;
            }

            public override int GetHashCode()
            {
                // Overflow is not a concern.
                unchecked
                {
                    // Example: QP 20 to 40 gives 20, then (80 | 0) + 40 = 120.
                    int hash = this.m_uiQpMin.GetHashCode();
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiQpMax.GetHashCode();

                    return hash;
                }
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "QP min = {0}, QP max = {1}",
                    this.m_uiQpMin, this.m_uiQpMax);
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public partial struct Xmsl_ProcAmp
        {
            /// <summary>
            /// Four consecutive uint fields, so the packed struct is sixteen bytes in this order.
            /// </summary>
            public uint m_uiBrightness;
            public uint m_uiContrast;
            public uint m_uiSaturation;
            public uint m_uiHue;

            /// <summary>
            /// Equality routes through Equals, as with the other structs, so the operator follows
            /// whatever fields Equals compares for this type.
            /// </summary>
            public static bool operator ==(Xmsl_ProcAmp value1, Xmsl_ProcAmp value2)
            {
                return value1.Equals(value2);
            }
        }
    }
}
