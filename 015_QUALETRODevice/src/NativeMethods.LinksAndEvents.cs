/*
 * Declares the interop structures for configuring video and audio ModLink streams, plus the
 * payloads of engine-load, stop and net-server-ready events. Each structure defines value equality
 * through a type-checked Equals override and ==/!= operators, with a GetHashCode that folds fields
 * together by a two-bit shift and an add. The two ModLink parameter structures carry an
 * active-flags mask. Their Equals, GetHashCode and ToString read a field only when its flag is
 * set, so values left in unflagged fields have no effect on comparison, hashing or display. The
 * event structures use sequential layout so their fields keep the declared order when marshaled.
 */
using System;
using System.Runtime.InteropServices;

using QUALETRO.Types;

namespace QUALETRO.Device
{
	/// <summary>
	/// Native methods exposed by the device comprising QUALETRO Technology USB products
	/// </summary>
	internal partial class NativeMethods
    {
        #region Public members

        #region Structures

        #region min/max ranges
        public partial struct Xmsl_ProcAmp
        {
            #region Object equality/inequality support
            /// <summary>
            /// Negates this type's == operator, so any change to what == considers equal carries
            /// over to inequality automatically.
            /// </summary>
            public static bool operator !=(Xmsl_ProcAmp value1, Xmsl_ProcAmp value2) => !(value1 == value2);
            /// <summary>
            /// Value equality over the four proc-amp fields, all of which must match exactly.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Null or a boxed value of another type returns false here, before the unboxing
                // cast below, which would otherwise throw InvalidCastException.
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                // The cast unboxes a copy of the other value; the GetType check above guarantees
                // it is an Xmsl_ProcAmp.
                Xmsl_ProcAmp target = (Xmsl_ProcAmp)obj;
                return (this.m_uiHue == target.m_uiHue &&
                        this.m_uiBrightness == target.m_uiBrightness &&
                        this.m_uiContrast == target.m_uiContrast &&
                        this.m_uiSaturation == target.m_uiSaturation);
            }

            /// <summary>
            /// Combines the four fields in a fixed order, so the same values in different fields
            /// give different hashes; equal values hash alike, as Equals requires.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = this.m_uiHue.GetHashCode();
                // Each step shifts the running value left two bits, ORs in its top bits and adds
                // the next field's hash; with hue 1, brightness 2 and the rest 0: 1, then 4+2=6,
                // then 24, then 96.
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiBrightness.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiContrast.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiSaturation.GetHashCode();
                return hash;
            }
            #endregion

            /// <summary>
            /// Lists brightness first, although the hash and Equals start with hue; the order here
            /// only affects display.
            /// </summary>
            public override string ToString() =>
                $"Brightness = {m_uiBrightness}, Contrast = {m_uiContrast}, Hue = {m_uiHue}, Saturation = {m_uiSaturation}";
        };
        #endregion min/max ranges

        /// <summary>
        /// Explicit layout overlays two views of the same eight bytes: after alpha at offset 0, the
        /// RGB and Y/Cb/Cr names share offsets 2, 4 and 6, so writing m_uiY changes m_uiRed, m_uiCb
        /// changes m_uiGreen and m_uiCr changes m_uiBlue.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct Xmsl_ColorKey
        {
            /// <summary>
            /// Alpha sits alone in the first two bytes; the three shared 16-bit slots that follow
            /// make the struct span eight bytes.
            /// </summary>
            [FieldOffset(0)]
            public UInt16   m_uiAlpha;
            [FieldOffset(2)]
            public UInt16   m_uiRed;
            /// <summary>
            /// Aliases m_uiRed at the same offset; the two names are one storage location, so set
            /// only the view that matches the key's color space.
            /// </summary>
            [FieldOffset(2)]
            public UInt16   m_uiY;
            [FieldOffset(4)]
            public UInt16   m_uiGreen;
            [FieldOffset(4)]
            public UInt16   m_uiCb;
            [FieldOffset(6)]
            public UInt16   m_uiBlue;
            [FieldOffset(6)]
            public UInt16   m_uiCr;

            #region Object equality/inequality support
            /// <summary>
            /// Routes through Equals, which boxes both operands; the nested comparisons in
            /// Xmsl_ColorKeyParam rely on this operator.
            /// </summary>
            public static bool operator ==(Xmsl_ColorKey value1, Xmsl_ColorKey value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_ColorKey value1, Xmsl_ColorKey value2) => !(value1 == value2);
            /// <summary>
            /// Compares only the RGB names, but because Y, Cb and Cr overlay them, two keys set
            /// through the YCbCr names are compared as well.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_ColorKey target = (Xmsl_ColorKey)obj;
                // Alpha plus the three shared slots cover all eight bytes, so any difference in
                // the struct makes the values unequal.
                return (  this.m_uiAlpha == target.m_uiAlpha &&
                    this.m_uiRed == target.m_uiRed &&
                    this.m_uiGreen == target.m_uiGreen &&
                    this.m_uiBlue == target.m_uiBlue);
            }

            /// <summary>
            /// Same shift-and-add fold as the other structures; with alpha 0, red 16 and the rest 0
            /// the running value goes 0, 16, 64, 256.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = this.m_uiAlpha.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiRed.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiGreen.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiBlue.GetHashCode();
                return hash;
            }
            #endregion

            /// <summary>
            /// Labels each shared slot with both names because the struct cannot tell which view
            /// was written.
            /// </summary>
            public override string ToString() =>
                $"Alpha = {m_uiAlpha}, Red/Y = {m_uiRed}, Green/Cb = {m_uiGreen}, Blue/Cr = {m_uiBlue}";
        };

        /// <summary>
        /// Has no StructLayout attribute; C# structs default to sequential layout, so fields
        /// marshal in declared order.
        /// </summary>
        public struct Xmsl_ColorKeyParam
        {
            /// <summary>
            /// UnmanagedType.Bool marshals the flag as a four-byte Win32 BOOL, where any nonzero
            /// value reads as true.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_b10Bits;
            /// <summary>
            /// Lower bound of the key range; compared through Xmsl_ColorKey ==, so the overlaid
            /// YCbCr view is covered too.
            /// </summary>
            public Xmsl_ColorKey m_oLowerColorKey;
            public Xmsl_ColorKey m_oUpperColorKey;
            /// <summary>
            /// Operation executed in color key input
            /// </summary>
            public Xmsl_ColorKeyOperation m_eInOperation;
            /// <summary>
            /// Operation executed in color key output
            /// </summary>
            public Xmsl_ColorKeyOperation m_eOutOperation;

            #region Object equality/inequality support
            /// <summary>
            /// Delegates to Equals, which boxes both values and compares all five fields.
            /// </summary>
            public static bool operator ==(Xmsl_ColorKeyParam value1, Xmsl_ColorKeyParam value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_ColorKeyParam value1, Xmsl_ColorKeyParam value2) => !(value1 == value2);
            /// <summary>
            /// Equal only when the bit-depth flag, both range bounds and both operations all match;
            /// no field is skipped.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_ColorKeyParam target = (Xmsl_ColorKeyParam)obj;
                // The nested keys are compared with Xmsl_ColorKey ==, so equality here depends on
                // that struct's Equals.
                return (this.m_b10Bits == target.m_b10Bits &&
                    this.m_oLowerColorKey == target.m_oLowerColorKey &&
                    this.m_oUpperColorKey == target.m_oUpperColorKey &&
                    this.m_eInOperation == target.m_eInOperation &&
                    this.m_eOutOperation == target.m_eOutOperation);
            }

            /// <summary>
            /// Folds the five fields in declared order; with m_b10Bits true (hash 1) and every
            /// other field hashing to 0 the running value goes 1, 4, 16, 64, 256.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = this.m_b10Bits.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_oLowerColorKey.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_oUpperColorKey.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_eInOperation.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_eOutOperation.GetHashCode();
                return hash;
            }
            #endregion

            /// <summary>
            /// Nested keys are printed through their own ToString inside brackets so their
            /// comma-separated parts stay grouped.
            /// </summary>
            public override string ToString() =>
                $"Use 10-bit alpha = {m_b10Bits}, Lower color key = [{m_oLowerColorKey}], Upper color key = [{m_oUpperColorKey}], IN operation = {m_eInOperation}, OUT operation = {m_eOutOperation}";
        };

        /// <summary>
        /// Structure used in the XmslModLinkSetModuleStreamParams API to configure a video ModLink resource.  It may be a source of a sink.
        /// Refer to documentation of this API to understand the valid combinations of parameters that can be set.
        /// Refer to documentation of XmslFileSetArchiveParams API to understand the valid combinations of parameters that can be set for an QUALETRO Media file.
        /// </summary>
        public struct Xmsl_ModLinkVideoParam
        {
            /// <summary>
            /// The header is not read by Equals, GetHashCode or ToString, so two values that differ
            /// only in the header compare equal.
            /// </summary>
            public Xmsl_ModLinkParamHdr m_oHdr;
            /// <summary>
            /// Mask selecting which of the fields below are meaningful; every comparison, hash and
            /// display step tests its flag before reading the matching field.
            /// </summary>
            public ModLinkVideoActiveParams m_uiActiveParams;

            /// <summary>
            /// Rect in source to get stream from source in
            /// </summary>
            public Xmsl_Rect m_oSrcRect;
            /// <summary>
            /// Rectangle in destination where the transformed image is placed
            /// </summary>
            public Xmsl_Rect m_oDstRect;
            /// <summary>
            /// Rectangle in destination where the transformed image will be clipped
            /// </summary>
            public Xmsl_Rect m_oClipRect;
            /// <summary>
            /// Type of scaling algorithm
            /// </summary>
            public Xmsl_ScaleType m_eScaleType;
            /// <summary>
            /// FPS Divisor to reduce frame rate.  Only applies to live sources, not file streams.
            /// 0-1 both mean no change
            /// </summary>
            public uint m_uiFpsDivisor;
            /// <summary>
            /// Alpha value of image being transformed, [0-255]
            /// </summary>
            public uint m_uiTransparency;
            /// <summary>
            /// Center of rotation
            /// </summary>
            public Xmsl_Pivot m_ePivot;
            /// <summary>
            /// Axis of the flip
            /// </summary>
            public Xmsl_Flip m_eFlip;
            /// <summary>
            /// Structure specifying the parameters for H264 Encoding, only used for sink/writer between encoderVideoModule and merge module. This is the
            /// feature that was previously done under MergeStream APIs. 
            /// </summary>
            public Xmsl_EncodingParam m_oH264Encoding;
            /// <summary>
            /// The absolute display Z-Order, please use this API only if you know what you are doing.
            /// The ModLink system will control the absolute value of z-order. 
            /// This API is a request for relative position. It is not a command to the system.
            /// </summary>
            public uint m_uiZOrder;
            /// <summary>
            /// Assign a stream to a sync group. Only supported between (inputstream and VOut module) and (VIn module and encoder).
            /// The ModLink system treats the default sync group and non default sync group differently. 
            /// For a non default sync group, if any stream in this sync group is not ready, then the other streams in following cannot start.
            /// For default sync group, it is always ready. The ModLink system will ignore the input stream and just play the VOut module or feed encoder any how.
            /// </summary>
            public uint m_uiSyncGroupId;
            /// <summary>
            /// Brightness, contrast, saturation and hue
            /// </summary>
            public Xmsl_ProcAmp m_oProcAmp;
            /// <summary>
            /// Use color key
            /// </summary>
            public Xmsl_ColorKeyParam m_oColorKeyParam;

            #region Object equality/inequality support
            /// <summary>
            /// Boxes both values into Equals, so the flag-driven comparison below decides the
            /// result.
            /// </summary>
            public static bool operator ==(Xmsl_ModLinkVideoParam value1, Xmsl_ModLinkVideoParam value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_ModLinkVideoParam value1, Xmsl_ModLinkVideoParam value2) => !(value1 == value2);
            /// <summary>
            /// Equality is defined over the active mask and the flagged fields only; stale data in
            /// unflagged fields never makes two values differ.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                // Unboxes a copy of the other value; the GetType check above guarantees the cast
                // succeeds.
                Xmsl_ModLinkVideoParam target = (Xmsl_ModLinkVideoParam)obj;
                // Masks must match exactly first: two values with the same source rect, one of
                // which also flags the destination rect, are unequal even if the rect fields hold
                // the same data.
                if (this.m_uiActiveParams != target.m_uiActiveParams)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bSrcRect) && this.m_oSrcRect != target.m_oSrcRect)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bDstRect) && this.m_oDstRect != target.m_oDstRect)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bClipRect) && this.m_oClipRect != target.m_oClipRect)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bScaleType) && this.m_eScaleType != target.m_eScaleType)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bFpsDivisor) && this.m_uiFpsDivisor != target.m_uiFpsDivisor)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bTransparency) && this.m_uiTransparency != target.m_uiTransparency)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bPivot) && this.m_ePivot != target.m_ePivot)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bFlip) && this.m_eFlip != target.m_eFlip)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bH264Encoding) && this.m_oH264Encoding != target.m_oH264Encoding)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bZOrder) && this.m_uiZOrder != target.m_uiZOrder)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bSyncGroupId) && this.m_uiSyncGroupId != target.m_uiSyncGroupId)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bProcAmp) && this.m_oProcAmp != target.m_oProcAmp)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bColorKey) && this.m_oColorKeyParam != target.m_oColorKeyParam)
                    return false;
                // Reached when the masks match and every flagged field matches, including when the
                // mask is empty and nothing else is compared.
                return true;
            }

            /// <summary>
            /// Must ignore unflagged fields, as Equals does, so equal values hash alike. m_oProcAmp
            /// is compared in Equals but contributes nothing here, which still keeps equal values
            /// hashing the same.
            /// </summary>
            public override int GetHashCode()
            {
                // Starts from the mask, which Equals requires to match exactly, so values with
                // different masks usually land in different buckets.
                int hash = this.m_uiActiveParams.GetHashCode();
                // An unflagged field adds 0 but the shift still runs, so each later field's
                // contribution keeps the same position whether or not earlier flags are set.
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bSrcRect) == true ? this.m_oSrcRect.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bDstRect) == true ? this.m_oDstRect.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bClipRect) == true ? this.m_oClipRect.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bScaleType) == true ? this.m_eScaleType.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bFpsDivisor) == true ? this.m_uiFpsDivisor.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bTransparency) == true ? this.m_uiTransparency.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bPivot) == true ? this.m_ePivot.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bFlip) == true ? this.m_eFlip.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bH264Encoding) == true ? this.m_oH264Encoding.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bZOrder) == true ? this.m_uiZOrder.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bSyncGroupId) == true ? this.m_uiSyncGroupId.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bColorKey) == true ? this.m_oColorKeyParam.GetHashCode() : 0);
                return hash;
            }
            #endregion

            /// <summary>
            /// Builds a comma-separated list of the flagged entries in a fixed order; an empty mask
            /// yields an empty string.
            /// </summary>
            public override string ToString()
            {
                // Starts empty; the first entry is assigned and every later one prepends ", " only
                // when something has already been written.
                string strOut = string.Empty;
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bSrcRect))
                    strOut = $"Source rect = [{m_oSrcRect}]";
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bDstRect))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Dest rect = [{m_oDstRect}]";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bClipRect))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Clip rect = [{m_oClipRect}]";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bScaleType))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Scaling type = {m_eScaleType}";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bFpsDivisor))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"FPS Divisor = {m_uiFpsDivisor}";
                }
                // This flag adds a bare label with no field value, since no field is tied to it;
                // it still takes part in equality through the mask comparison.
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bSrcTransparency))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += "Use source transparency";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bTransparency))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Transparency = {m_uiTransparency}";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bPivot))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Pivot = {m_ePivot}";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bFlip))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Flip = {m_eFlip}";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bH264Encoding))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"H264 Encoding = [{m_oH264Encoding}]";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bZOrder))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Z Order = {m_uiZOrder}";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bSyncGroupId))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Sync group = {m_uiSyncGroupId}";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bColorKey))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Color key = {m_oColorKeyParam}";
                }
                // Like the source-transparency flag, this adds only a label; the mask comparison
                // in Equals is the only place it affects equality.
                if (this.m_uiActiveParams.HasFlag(ModLinkVideoActiveParams.m_bNoTransitOutOnDisconnect))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += "No transition on disconnect";
                }
                // Returns the empty string rather than null when no listed flag is set.
                return strOut;
            }
        };

        /// <summary>
        /// Structure used in the XmslModLinkSetModuleStreamParams API to configure an audio ModLink resource.  It may be a source of a sink.
        /// Refer to documentation of this API to understand the valid combinations of parameters that can be set.
        /// Refer to documentation of XmslFileSetArchiveParams API to understand the valid combinations of parameters that can be set for an QUALETRO Media file.
        /// </summary>
        public struct Xmsl_ModLinkAudioParam
        {
            /// <summary>
            /// As in the video structure, the header takes no part in Equals, GetHashCode or
            /// ToString.
            /// </summary>
            public Xmsl_ModLinkParamHdr m_oHdr;
            /// <summary>
            /// Mask choosing which of the encoding, sync-group and low-latency fields are compared,
            /// hashed and shown.
            /// </summary>
            public ModLinkAudioActiveParams m_uiActiveParams;

            public Xmsl_AudioEncodingParam m_oEncodingParam;
            /// <summary>
            /// Reserved, currently unused
            /// </summary>
            public uint m_uiSyncGroupId;
            /// <summary>
            /// Shown by ToString as a VOut port index; when its flag is set it replaces the sync
            /// group ID in comparison, hashing and display.
            /// </summary>
            public uint m_uiLowLatencyVout;

            #region Object equality/inequality support
            public static bool operator ==(Xmsl_ModLinkAudioParam value1, Xmsl_ModLinkAudioParam value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_ModLinkAudioParam value1, Xmsl_ModLinkAudioParam value2) => !(value1 == value2);
            /// <summary>
            /// Flag-driven equality like the video structure, except that the low-latency flag,
            /// when set, settles the result on its own.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_ModLinkAudioParam target = (Xmsl_ModLinkAudioParam)obj;
                // With equal masks and matching encoding, a set low-latency flag returns that
                // field's comparison directly and the sync group is never checked. For example,
                // with both flags set, sync IDs 1 and 2 and VOut index 0 on both sides, the values
                // compare equal.
                if (this.m_uiActiveParams != target.m_uiActiveParams)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bEncodingParam) && this.m_oEncodingParam != target.m_oEncodingParam)
                    return false;
                else if (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bLowLatencyVout))
                    return this.m_uiLowLatencyVout == target.m_uiLowLatencyVout;
                else if (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bSyncGroupId) && this.m_uiSyncGroupId != target.m_uiSyncGroupId)
                    return false;

                // Reached when the masks match and each flagged field that was checked matches,
                // including an empty mask.
                return true;
            }

            /// <summary>
            /// Mirrors Equals: the sync group ID is hashed only when its flag is set and the
            /// low-latency flag is clear, so values that Equals treats as equal hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = this.m_uiActiveParams.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bEncodingParam) == true ? this.m_oEncodingParam.GetHashCode() : 0);
                if (m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bSyncGroupId) && !m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bLowLatencyVout)) // mutually-exclusive
                {
                    hash = ((hash << 2) | (hash >> 30)) + this.m_uiSyncGroupId.GetHashCode();
                }
                else
                {
                    // Shifts without adding when the sync group does not count, keeping the
                    // low-latency term below at the same bit position in both branches.
                    hash = (hash << 2) | (hash >> 30);
                }

                // The low-latency index contributes only when flagged, matching the direct
                // comparison Equals makes in that case.
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bLowLatencyVout) == true ? this.m_uiLowLatencyVout.GetHashCode() : 0);
                return hash;
            }
            #endregion

            /// <summary>
            /// Lists the flagged entries separated by commas; the result is empty when no flag is
            /// set.
            /// </summary>
            public override string ToString()
            {
                string strOut = string.Empty;
                if (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bEncodingParam))
                    strOut = $"Encoding params = [{m_oEncodingParam}]";

                // Shows the sync group only when the low-latency flag is clear, matching how
                // Equals and GetHashCode treat the two fields.
                if (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bSyncGroupId) && !this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bLowLatencyVout)) // mutually exclusive
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Sync group ID = {m_uiSyncGroupId}]";
                }
                if (this.m_uiActiveParams.HasFlag(ModLinkAudioActiveParams.m_bLowLatencyVout))
                {
                    if (strOut.Length > 0)
                        strOut += ", ";
                    strOut += $"Low-latency VOut port index = {m_uiLowLatencyVout}]";
                }
                return strOut;
            }
        };

        /// <summary>
        /// Structure representing what is reported in the appropriate process load event
        /// </summary>
        public struct Xmsl_EngineLoad
        {
            /// <summary>
            /// Video Processing Engine utilization [0, 100]
            /// </summary>
            public uint m_uiVpe;
            /// <summary>
            /// Video Processing Compositing Engine utilization [0, 100]
            /// </summary>
            public uint m_uiVpc;
            /// <summary>
            /// Compression Engine utilization [0, 100]
            /// </summary>
            public uint m_uiCe;
            /// <summary>
            /// Video Compression Engine utilization [0, 100]
            /// </summary>
            public uint m_uiVc;
            /// <summary>
            /// Graphics Processing Unit utilization [0, 100]
            /// </summary>
            public uint m_uiGpu;

            #region Object equality/inequality support
            /// <summary>
            /// Boxes both values into Equals, which compares all five utilization fields.
            /// </summary>
            public static bool operator ==(Xmsl_EngineLoad value1, Xmsl_EngineLoad value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_EngineLoad value1, Xmsl_EngineLoad value2) => !(value1 == value2);
            /// <summary>
            /// Value equality across the five counters; every field must match and none is skipped.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_EngineLoad target = (Xmsl_EngineLoad)obj;
                // The comparison order differs from the declaration order, but since all five must
                // match the result is the same.
                return (this.m_uiVpe == target.m_uiVpe &&
                    this.m_uiVpc == target.m_uiVpc &&
                    this.m_uiVc == target.m_uiVc &&
                    this.m_uiCe == target.m_uiCe &&
                    this.m_uiGpu == target.m_uiGpu);
            }

            /// <summary>
            /// Folds the fields in the order Vpe, Vpc, Vc, Ce, Gpu; changing this order changes
            /// hash values but not equality.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = this.m_uiVpe.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiVpc.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiVc.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiCe.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiGpu.GetHashCode();
                return hash;
            }
            #endregion

            /// <summary>
            /// Prints the counters in the same order as the hash rather than the declaration order.
            /// </summary>
            public override string ToString() =>
                $"VPE = {m_uiVpe}, VPC = {m_uiVpc}, VC = {m_uiVc}, CE = {m_uiCe}, GPU = {m_uiGpu}";
        };

        /// <summary>
        /// Sequential layout keeps the 64-bit module handle first and the error code after it when
        /// the event payload is marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Xmsl_StoppedOnFailureEvent
        {
            /// <summary>
            /// Module handle held as a 64-bit integer; equality compares the raw value.
            /// </summary>
            public UInt64 m_hModule;
            /// <summary>
            /// Both the handle and this code must match for two events to compare equal.
            /// </summary>
            public LowLevelReturnCode m_eErrorCode;

            #region Object equality/inequality support
            public static bool operator ==(Xmsl_StoppedOnFailureEvent value1, Xmsl_StoppedOnFailureEvent value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_StoppedOnFailureEvent value1, Xmsl_StoppedOnFailureEvent value2) => !(value1 == value2);
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_StoppedOnFailureEvent target = (Xmsl_StoppedOnFailureEvent)obj;
                return (this.m_hModule == target.m_hModule &&
                   this.m_eErrorCode == target.m_eErrorCode);
            }

            public override int GetHashCode()
            {
                // UInt64.GetHashCode folds the 64-bit handle into an int before the error code is
                // added by the usual shift-and-add step.
                int hash = this.m_hModule.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_eErrorCode.GetHashCode();
                return hash;
            }
            #endregion

            public override string ToString() =>
                $"Module handle = {m_hModule}, Error code = {m_eErrorCode}";

        };

        /// <summary>
        /// Carries only the module handle, laid out sequentially for marshaling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Xmsl_StoppedOnEosEvent
        {
            public UInt64 m_hModule;

            #region Object equality/inequality support
            public static bool operator ==(Xmsl_StoppedOnEosEvent value1, Xmsl_StoppedOnEosEvent value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_StoppedOnEosEvent value1, Xmsl_StoppedOnEosEvent value2) => !(value1 == value2);
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                else if (this.GetType() != obj.GetType())
                    return false;

                Xmsl_StoppedOnEosEvent target = (Xmsl_StoppedOnEosEvent)obj;
                return (this.m_hModule == target.m_hModule);
            }

            /// <summary>
            /// With a single field, the handle's hash is the whole hash, so events for the same
            /// handle always hash alike.
            /// </summary>
            public override int GetHashCode() => m_hModule.GetHashCode();
            #endregion

            public override string ToString() => $"Module handle = {m_hModule}";
        };

        [StructLayout(LayoutKind.Sequential)]
        public partial struct Xmsl_NetServerReadyEvent
        {
            /// <summary>
            /// Handle of the net server module that raised the event, kept as a 64-bit integer like
            /// the other event handles.
            /// </summary>
            public UInt64 m_hNetServerModule;
            /// <summary>
            /// Marshaled as a four-byte Win32 BOOL; any nonzero native value reads as true.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bIsReady;
            /// <summary>
            /// ByValTStr marshals the string as an inline fixed-size character buffer of
            /// MAX_SERVER_URL characters; longer strings are truncated to fit along with the
            /// terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_SERVER_URL)]
            public string m_szUrl;
            /// <summary>
            /// Inline fixed buffer of MAX_SDP characters, marshaled the same way as the URL field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_SDP)]
            public string m_szSdp;

            #region Object equality/inequality support
            /// <summary>
            /// Both operators route through Equals, so whichever Equals applies to this struct
            /// decides the result.
            /// </summary>
            public static bool operator ==(Xmsl_NetServerReadyEvent value1, Xmsl_NetServerReadyEvent value2) => value1.Equals(value2);
            public static bool operator !=(Xmsl_NetServerReadyEvent value1, Xmsl_NetServerReadyEvent value2) => !(value1 == value2);
            #endregion
        }
        #endregion Structures

        #endregion Public members
    }
}
