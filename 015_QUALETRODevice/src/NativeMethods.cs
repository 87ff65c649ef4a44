/*
 * Defines managed counterparts of native device records: board switch states, a packed date,
 * pixels, positions, sizes, rectangles, frame rates, video modes and timings, audio formats,
 * encoder settings and thermometer descriptions. It also provides two helpers that pack a pixel
 * format and a colour space into one int and split it back. Each struct gets value equality
 * through Equals(object), with == and != routed to it and a GetHashCode built from the same
 * fields, so instances can serve as dictionary keys and set members. Composite structs nest the
 * simpler ones, so a video parameter set compares and hashes through its mode, which in turn goes
 * through its size and frame rate. Fields carry interop marshalling attributes, so their declared
 * order is their marshalled order.
 */
namespace QUALETRO.Device
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    internal partial class NativeMethods
    {
        /// <summary>
        /// Packs both values into one int: the pixel format is masked to its low 16 bits and the
        /// colour space is shifted into the high 16 bits, so a pixel format of 3 and a colour space
        /// of 2 give 0x00020003. Pixel format values above 0xFFFF lose their upper bits here.
        /// </summary>
        public static int CombinePixelFormatAndColorSpace(Xmsl_PixelFormat pixelFormat, Xmsl_ColorSpace colorSpace)
        {
            return ((int)pixelFormat & 0xFFFF) | (int)colorSpace << 16;
        }

        /// <summary>
        /// Reverses CombinePixelFormatAndColorSpace: the low 16 bits become the pixel format and
        /// the shifted-down remainder the colour space, so 0x00020003 yields 3 and 2. The shift is
        /// on a signed int, so a combined value with its top bit set gives a negative colour space.
        /// </summary>
        public static void ExtractPixelFormatAndColorSpaceFromCombined(int combined, out Xmsl_PixelFormat pixelFormat, out Xmsl_ColorSpace colorSpace)
        {
            pixelFormat = (Xmsl_PixelFormat)(combined & 0xFFFF);
            colorSpace = (Xmsl_ColorSpace)(combined >> 16);
        }

        /// <summary>
        /// Mirrors a single native flag; MarshalAs Bool maps the field to a four-byte Win32 BOOL
        /// rather than a one-byte value, which keeps the marshalled size at four bytes.
        /// </summary>
        public struct LBoard_CustomCall_WakeOnLanEnableState
        {
            [MarshalAs(UnmanagedType.Bool)]
            public bool bWakeOnLanEnable;

            /// <summary>
            /// The operators box both operands and go through Equals(object), so == and != always
            /// agree with Equals and with GetHashCode.
            /// </summary>
            public static bool operator ==(LBoard_CustomCall_WakeOnLanEnableState value1, LBoard_CustomCall_WakeOnLanEnableState value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(LBoard_CustomCall_WakeOnLanEnableState value1, LBoard_CustomCall_WakeOnLanEnableState value2)
            {
                return !(value1 == value2);
            }

            /// <summary>
            /// Null and any other boxed type are rejected before the unboxing cast, which would
            /// otherwise throw; past that, equality means the flag matches.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                LBoard_CustomCall_WakeOnLanEnableState state = (LBoard_CustomCall_WakeOnLanEnableState)obj;

                return this.bWakeOnLanEnable == state.bWakeOnLanEnable;
            }

            public override int GetHashCode()
            {
                return bWakeOnLanEnable.GetHashCode();
            }

            /// <summary>
            /// Invariant culture keeps the text the same on every machine, giving for example
            /// "Enabled = True".
            /// </summary>
            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "Enabled = {0}", this.bWakeOnLanEnable);
            }
        }

        /// <summary>
        /// A date carried in one 32-bit word: year in the upper 16 bits, month in bits 8 to 15 and
        /// day in the low 8 bits, so uiValue 0x000A0304 reads as year 10, month 3, day 4.
        /// </summary>
        public struct LBoard_Date
        {
            public UInt32 uiValue;

            public int Year
            {
                get { return (int)((uiValue >> 16) & 0xFFFF); }
            }

            public int Month
            {
                get { return (int)((uiValue >> 8) & 0xFF); }
            }

            public int Day
            {
                get { return (int)(uiValue & 0xFF); }
            }

            /// <summary>
            /// DateTime's constructor throws ArgumentOutOfRangeException for a year, month or day
            /// outside the calendar, so a zero word, which gives year 0, month 0 and day 0, cannot
            /// be converted.
            /// </summary>
            public static explicit operator DateTime(LBoard_Date date)
            {
                return new DateTime(date.Year, date.Month, date.Day);
            }

            public static bool operator ==(LBoard_Date left, LBoard_Date right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(LBoard_Date left, LBoard_Date right)
            {
                return !(left == right);
            }

            /// <summary>
            /// Unboxes obj and defers to the typed Equals, so equality and the hash both rest on
            /// the whole packed word.
            /// </summary>
            public override bool Equals(object obj)
            {
                return this.Equals((LBoard_Date)obj);
            }

            public override int GetHashCode()
            {
                return this.uiValue.GetHashCode();
            }

            public bool Equals(LBoard_Date other)
            {
                if (ReferenceEquals(this, other))
                    return true;

                return this.uiValue == other.uiValue;
            }
        }

        /// <summary>
        /// Same shape as the wake-on-LAN state: one Bool-marshalled flag, with equality, hash and
        /// text built from that flag alone.
        /// </summary>
        public struct LBoard_CustomCall_PowerDownButtonEnableState
        {
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bPowerDownButtonEnable;

            public static bool operator ==(LBoard_CustomCall_PowerDownButtonEnableState value1, LBoard_CustomCall_PowerDownButtonEnableState value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(LBoard_CustomCall_PowerDownButtonEnableState value1, LBoard_CustomCall_PowerDownButtonEnableState value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                LBoard_CustomCall_PowerDownButtonEnableState state = (LBoard_CustomCall_PowerDownButtonEnableState)obj;

                return this.m_bPowerDownButtonEnable == state.m_bPowerDownButtonEnable;
            }

            public override int GetHashCode()
            {
                return m_bPowerDownButtonEnable.GetHashCode();
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "Enabled = {0}", this.m_bPowerDownButtonEnable);
            }
        }

        /// <summary>
        /// Holds one AutoRestartBehavior value; equality and the hash come from that enum value,
        /// and ToString prints it through the enum's own formatting.
        /// </summary>
        public struct LBoard_CustomCall_AutoRestartBehaviorState
        {
            public AutoRestartBehavior m_eAutoRestartBehavior;

            public static bool operator ==(LBoard_CustomCall_AutoRestartBehaviorState value1, LBoard_CustomCall_AutoRestartBehaviorState value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(LBoard_CustomCall_AutoRestartBehaviorState value1, LBoard_CustomCall_AutoRestartBehaviorState value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                LBoard_CustomCall_AutoRestartBehaviorState state = (LBoard_CustomCall_AutoRestartBehaviorState)obj;

                return this.m_eAutoRestartBehavior == state.m_eAutoRestartBehavior;
            }

            public override int GetHashCode()
            {
                return m_eAutoRestartBehavior.GetHashCode();
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "Auto restart behavior = {0}", this.m_eAutoRestartBehavior);
            }
        }

        /// <summary>
        /// Explicit offsets fix the memory order as blue, green, red, alpha, so on a little-endian
        /// machine the four bytes read as one 32-bit value laid out 0xAARRGGBB.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct Xmsl_ArgbPixel
        {
            [FieldOffset(0)]
            public byte Blue;

            [FieldOffset(1)]
            public byte Green;

            [FieldOffset(2)]
            public byte Red;

            [FieldOffset(3)]
            public byte Alpha;

            public static bool operator ==(Xmsl_ArgbPixel value1, Xmsl_ArgbPixel value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_ArgbPixel value1, Xmsl_ArgbPixel value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_ArgbPixel pixel = (Xmsl_ArgbPixel)obj;

                return (this.Blue == pixel.Blue &&
                        this.Green == pixel.Green &&
                        this.Red == pixel.Red &&
                        this.Alpha == pixel.Alpha);
            }

            /// <summary>
            /// Byte hash codes are the byte values themselves, so the fold is easy to trace: Blue
            /// 1, Green 2, Red 3, Alpha 4 give 1, then 4+2=6, then 24+3=27, then 108+4=112.
            /// Reordering the fields would change the result.
            /// </summary>
            public override int GetHashCode()
            {
                int hashCode = Blue.GetHashCode();

                hashCode = (((hashCode << 2) | (hashCode >> 30)) + Green.GetHashCode()); // Rotate existing value and add next byte
                hashCode = (((hashCode << 2) | (hashCode >> 30)) + Red.GetHashCode());
                hashCode = (((hashCode << 2) | (hashCode >> 30)) + Alpha.GetHashCode());

                return hashCode;
            }

            public override string ToString()
            {
                // Prints the channels in A, R, G, B order, the reverse of their memory order.
                return string.Format(CultureInfo.InvariantCulture, "ArgbPixel = [{0}, {1}, {2}, {3}]", this.Alpha, this.Red, this.Green, this.Blue);
            }
        }

        /// <summary>
        /// Signed coordinates, so negative positions can be expressed; equality needs both
        /// coordinates to match.
        /// </summary>
        public struct Xmsl_Pos
        {
            public int m_iX;
            public int m_iY;

            public Xmsl_Pos(int x, int y)
            {
                this.m_iX = x;
                this.m_iY = y;
            }

            public static bool operator ==(Xmsl_Pos value1, Xmsl_Pos value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_Pos value1, Xmsl_Pos value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_Pos pixel = (Xmsl_Pos)obj;

                return (this.m_iX == pixel.m_iX && this.m_iY == pixel.m_iY);
            }

            public override int GetHashCode()
            {
                int hash = m_iX.GetHashCode();
                // Rotate existing value and add next value
                hash = ((hash << 2) | (hash >> 30)) + m_iY.GetHashCode();

                return hash;
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", this.m_iX, this.m_iY);
            }
        }

        /// <summary>
        /// Unsigned dimensions; equality needs both width and height to match.
        /// </summary>
        public struct Xmsl_Size
        {
            public uint m_uiWidth;
            public uint m_uiHeight;

            public Xmsl_Size(uint width, uint height)
            {
                this.m_uiWidth = width;
                this.m_uiHeight = height;
            }

            public static bool operator ==(Xmsl_Size value1, Xmsl_Size value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_Size value1, Xmsl_Size value2)
            {
                return !(value1 == value2);
            }

            /// <summary>
            /// Orders sizes by area (width times height) rather than by either side. So 1920 x 1080
            /// (2,073,600) is greater than 1280 x 1440 (1,843,200), while 1600 x 900 and 1200 x
            /// 1200 (both 1,440,000) are neither less nor greater, yet not equal.
            /// </summary>
            public static bool operator <(Xmsl_Size value1, Xmsl_Size value2)
            {
                return ((value1.m_uiWidth * value1.m_uiHeight) < (value2.m_uiWidth * value2.m_uiHeight));
            }

            public static bool operator >(Xmsl_Size value1, Xmsl_Size value2)
            {
                return ((value1.m_uiWidth * value1.m_uiHeight) > (value2.m_uiWidth * value2.m_uiHeight));
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_Size size = (Xmsl_Size)obj;

                return (this.m_uiHeight == size.m_uiHeight && this.m_uiWidth == size.m_uiWidth);
            }

            public override int GetHashCode()
            {
                // Folds height first and then width; only consistency with Equals matters, and
                // that holds because both fields feed in.
                int hash = m_uiHeight.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiWidth.GetHashCode();

                return hash;
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} x {1}", this.m_uiWidth, this.m_uiHeight);
            }
        }

        /// <summary>
        /// Combines an origin position and a size; equality uses the == operators of Xmsl_Pos and
        /// Xmsl_Size, so each part compares by its own fields.
        /// </summary>
        public struct Xmsl_Rect
        {
            public Xmsl_Pos m_oPos;
            public Xmsl_Size m_oSize;

            public static bool operator ==(Xmsl_Rect value1, Xmsl_Rect value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_Rect value1, Xmsl_Rect value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_Rect rect = (Xmsl_Rect)obj;

                return (this.m_oPos == rect.m_oPos && this.m_oSize == rect.m_oSize);
            }

            public override int GetHashCode()
            {
                int hash = m_oPos.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_oSize.GetHashCode();

                return hash;
            }

            public override string ToString()
            {
                // Prints size before position, for example "640 x 480 @ (10, 20)".
                return string.Format(CultureInfo.InvariantCulture, "{0} @ {1}", this.m_oSize, this.m_oPos);
            }
        }

        /// <summary>
        /// A rational rate kept as numerator and denominator, so values like 30000/1001 stay exact.
        /// Equality compares the raw pair, so 60/2 and 30/1 are unequal, while &lt; and &gt;
        /// compare the quotient and treat them as neither less nor greater.
        /// </summary>
        public struct Xmsl_FrameRate
        {
            public uint m_uiNumerator;
            public uint m_uiDenominator;

            public Xmsl_FrameRate(uint numerator, uint denominator)
            {
                this.m_uiNumerator = numerator;
                this.m_uiDenominator = denominator;
            }

            public static bool operator ==(Xmsl_FrameRate value1, Xmsl_FrameRate value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_FrameRate value1, Xmsl_FrameRate value2)
            {
                return !(value1 == value2);
            }

            /// <summary>
            /// A zero denominator ranks above every rate: a left operand with denominator 0 is
            /// never less, and any other left operand is less than a right operand with denominator
            /// 0. Otherwise the quotients are compared as doubles, so 30000/1001 (about 29.97) is
            /// less than 30/1.
            /// </summary>
            public static bool operator <(Xmsl_FrameRate value1, Xmsl_FrameRate value2)
            {
                if (value1.m_uiDenominator == 0)
                {
                    return false;
                }
                else if (value2.m_uiDenominator == 0)
                {
                    return true;
                }

                return (((double) value1.m_uiNumerator / (double) value1.m_uiDenominator) < ((double) value2.m_uiNumerator / (double) value2.m_uiDenominator));
            }

            /// <summary>
            /// Mirror of the less-than rule: a left operand with denominator 0 is always greater,
            /// even against another zero denominator, and a zero right denominator otherwise makes
            /// the result false.
            /// </summary>
            public static bool operator >(Xmsl_FrameRate value1, Xmsl_FrameRate value2)
            {
                if (value1.m_uiDenominator == 0)
                {
                    return true;
                }
                else if (value2.m_uiDenominator == 0)
                {
                    return false;
                }

                return (((double) value1.m_uiNumerator / (double) value1.m_uiDenominator) > ((double) value2.m_uiNumerator / (double) value2.m_uiDenominator));
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_FrameRate fr = (Xmsl_FrameRate)obj;

                return (this.m_uiNumerator == fr.m_uiNumerator && this.m_uiDenominator == fr.m_uiDenominator);
            }

            public override int GetHashCode()
            {
                int hash = m_uiNumerator.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiDenominator.GetHashCode();

                return hash;
            }

            /// <summary>
            /// Shows the quotient with two decimals and invariant group separators, so 30000/1001
            /// prints "29.97" and 1000/1 prints "1,000.00"; a zero denominator prints "NaN" instead
            /// of dividing.
            /// </summary>
            public override string ToString()
            {
                if (this.m_uiDenominator == 0)
                    return "NaN";

                return string.Format(CultureInfo.InvariantCulture, "{0:N2}", (double)m_uiNumerator / (double)m_uiDenominator);
            }
        }

        /// <summary>
        /// One video mode; m_bInterlaced takes part in equality, hashing and text, but not in &lt;
        /// and &gt;.
        /// </summary>
        public struct Xmsl_VideoMode
        {
            public Xmsl_Size m_oFrameSize;
            public Xmsl_FrameRate m_oFrameRate;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bInterlaced;

            public static bool operator ==(Xmsl_VideoMode value1, Xmsl_VideoMode value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_VideoMode value1, Xmsl_VideoMode value2)
            {
                return !(value1 == value2);
            }

            /// <summary>
            /// Orders lexicographically: width decides first, then height, then frame rate under
            /// the Xmsl_FrameRate rules. So 1920 x 1080 is greater than 1280 x 1440 here, unlike
            /// Xmsl_Size's area ordering. Interlacing is ignored, so two modes differing only in it
            /// are neither less nor greater.
            /// </summary>
            public static bool operator <(Xmsl_VideoMode value1, Xmsl_VideoMode value2)
            {
                if (value1.m_oFrameSize.m_uiWidth == value2.m_oFrameSize.m_uiWidth)
                {
                    if (value1.m_oFrameSize.m_uiHeight == value2.m_oFrameSize.m_uiHeight)
                        return (value1.m_oFrameRate < value2.m_oFrameRate);
                    return (value1.m_oFrameSize.m_uiHeight < value2.m_oFrameSize.m_uiHeight);
                }
                return (value1.m_oFrameSize.m_uiWidth < value2.m_oFrameSize.m_uiWidth);
            }

            public static bool operator >(Xmsl_VideoMode value1, Xmsl_VideoMode value2)
            {
                if (value1.m_oFrameSize.m_uiWidth == value2.m_oFrameSize.m_uiWidth)
                {
                    if (value1.m_oFrameSize.m_uiHeight == value2.m_oFrameSize.m_uiHeight)
                        return (value1.m_oFrameRate > value2.m_oFrameRate);
                    return (value1.m_oFrameSize.m_uiHeight > value2.m_oFrameSize.m_uiHeight);
                }
                return (value1.m_oFrameSize.m_uiWidth > value2.m_oFrameSize.m_uiWidth);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_VideoMode mode = (Xmsl_VideoMode)obj;

                return (this.m_oFrameSize == mode.m_oFrameSize &&
                        this.m_oFrameRate == mode.m_oFrameRate &&
                        this.m_bInterlaced == mode.m_bInterlaced);
            }

            public override int GetHashCode()
            {
                // The size's hash is folded with the frame rate's and then with the interlaced
                // flag, so each nested struct's own hash feeds this one.
                int hash = m_oFrameSize.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_oFrameRate.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_bInterlaced.GetHashCode();

                return hash;
            }

            public override string ToString()
            {
                // Nested structs format through their own ToString, so a 1920 x 1080 progressive
                // mode at 30000/1001 reads "Frame size = 1920 x 1080, Frame rate = 29.97
                // interlaced = False".
                return string.Format(CultureInfo.InvariantCulture, "Frame size = {0}, Frame rate = {1} interlaced = {2}",
                                     this.m_oFrameSize, this.m_oFrameRate, this.m_bInterlaced);
            }
        }

        /// <summary>
        /// Full timing for a mode: a pixel clock, horizontal porches and sync in pixels, vertical
        /// porches and sync in lines, and two Bool-marshalled sync polarity flags.
        /// </summary>
        public struct Xmsl_VideoParameters
        {
            public Xmsl_VideoMode m_oMode;
            public UInt32 m_uiPixelClock; // Hertz
            public UInt32 m_uiHorzFrontPorch; // Pixels
            public UInt32 m_uiHorzBackPorch; // Pixels
            public UInt32 m_uiHorzSync; // Pixels
            public UInt32 m_uiVertFrontPorch; // Lines
            public UInt32 m_uiVertBackPorch; // Lines
            public UInt32 m_uiVertSync; // Lines
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bHorzSyncPolarity;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bVertSyncPolarity;

            public static bool operator ==(Xmsl_VideoParameters value1, Xmsl_VideoParameters value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_VideoParameters value1, Xmsl_VideoParameters value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_VideoParameters param = (Xmsl_VideoParameters)obj;

                // Checks the nested mode through its == operator, which covers size, frame rate
                // and interlacing, and then requires every timing and polarity field to match as
                // well.
                return (this.m_oMode == param.m_oMode &&
                        this.m_uiPixelClock == param.m_uiPixelClock &&
                        this.m_uiHorzFrontPorch == param.m_uiHorzFrontPorch &&
                        this.m_uiHorzBackPorch == param.m_uiHorzBackPorch &&
                        this.m_uiHorzSync == param.m_uiHorzSync &&
                        this.m_uiVertFrontPorch == param.m_uiVertFrontPorch &&
                        this.m_uiVertBackPorch == param.m_uiVertBackPorch &&
                        this.m_uiVertSync == param.m_uiVertSync &&
                        this.m_bHorzSyncPolarity == param.m_bHorzSyncPolarity &&
                        this.m_bVertSyncPolarity == param.m_bVertSyncPolarity);
            }

            public override int GetHashCode()
            {
                int hash = m_oMode.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiPixelClock.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiHorzFrontPorch.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiHorzBackPorch.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiHorzSync.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiVertFrontPorch.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiVertBackPorch.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_uiVertSync.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_bHorzSyncPolarity.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + m_bVertSyncPolarity.GetHashCode();

                return hash;
            }

            public override string ToString()
            {
                // The polarity flags are printed as "positive" when true and "negative" when
                // false, rather than as True or False.
                var text = "Mode = {0}, PixelClock = {1}, Horizontal front porch = {2}, Horizontal back porch = {3}, "
                           + "Horizontal sync = {4}, Vertical front porch = {5}, Vertical back porch = {6}, "
                           + "Vertical sync = {7}, Horizontal Sync Polarity = {8}, Vertical Sync Polarity = {9}";

                return string.Format(CultureInfo.InvariantCulture, text,
                    this.m_oMode, this.m_uiPixelClock,
                    this.m_uiHorzFrontPorch, this.m_uiHorzBackPorch, this.m_uiHorzSync,
                    this.m_uiVertFrontPorch, this.m_uiVertBackPorch, this.m_uiVertSync,
                    (this.m_bHorzSyncPolarity ? "positive" : "negative"), (this.m_bVertSyncPolarity ? "positive" : "negative"));
            }
        }

        [Serializable]
        public struct Xmsl_AudioParameters
        {
            /// <summary>
            /// Sample rate, sample size and channel count are plain uints with no range checks
            /// here; equality and hashing use all four fields, including m_bIsPcm.
            /// </summary>
            public uint m_uiSampleRate;
            public uint m_uiSampleSize;
            public uint m_uiNbChannels;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bIsPcm;

            public static bool operator ==(Xmsl_AudioParameters value1, Xmsl_AudioParameters value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_AudioParameters value1, Xmsl_AudioParameters value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_AudioParameters param = (Xmsl_AudioParameters)obj;

                return (this.m_uiSampleRate == param.m_uiSampleRate &&
                        this.m_uiSampleSize == param.m_uiSampleSize &&
                        this.m_uiNbChannels == param.m_uiNbChannels &&
                        this.m_bIsPcm == param.m_bIsPcm);
            }

            public override int GetHashCode()
            {
                int hash = this.m_uiSampleRate.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiSampleSize.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_uiNbChannels.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + this.m_bIsPcm.GetHashCode();

                return hash;
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "Sample rate = {0}, Sample size = {1}, Number of channels = {2}, Is PCM = {3}",
                                     this.m_uiSampleRate, this.m_uiSampleSize, this.m_uiNbChannels, this.m_bIsPcm);
            }
        }

        /// <summary>
        /// Encoder settings in which the m_uiActiveParams flags mark which of the other fields are
        /// in use; for a field whose flag is cleared, Equals and GetHashCode ignore its value.
        /// </summary>
        [Serializable]
        public struct Xmsl_AudioEncodingParam
        {
            public AudioEncodingActiveParams m_uiActiveParams;

            public uint m_uiBitRate; // kbit/s
            public Xmsl_AacProfile m_eProfile;
            public Xmsl_AacStreamFormat m_eStreamFormat;
            public Xmsl_AacQualityLevel m_eQualityLevel;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bUseTns;
            public uint m_uiMaxLatency; // in ms

            public static bool operator ==(Xmsl_AudioEncodingParam value1, Xmsl_AudioEncodingParam value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_AudioEncodingParam value1, Xmsl_AudioEncodingParam value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_AudioEncodingParam param = (Xmsl_AudioEncodingParam)obj;

                // Compare values only if a specific parameter is active
                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bBitRate) != param.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bBitRate))
                    return false;
                // Each field goes through the same two steps: the two flag sets must agree on
                // whether the field is active, and only then must an active field's values match.
                // So bit rates of 128 and 256 compare equal while both sides have the bit-rate
                // flag cleared, but the settings differ as soon as exactly one side sets it.
                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bBitRate) && this.m_uiBitRate != param.m_uiBitRate)
                    return false;

                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bProfile) != param.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bProfile))
                    return false;
                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bProfile) && this.m_eProfile != param.m_eProfile)
                    return false;

                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bQualityLevel) != param.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bQualityLevel))
                    return false;
                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bQualityLevel) && this.m_eQualityLevel != param.m_eQualityLevel)
                    return false;

                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bStreamFormat) != param.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bStreamFormat))
                    return false;
                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bStreamFormat) && this.m_eStreamFormat != param.m_eStreamFormat)
                    return false;

                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bUseTns) != param.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bUseTns))
                    return false;
                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bUseTns) && this.m_bUseTns != param.m_bUseTns)
                    return false;

                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bMaxLatency) != param.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bMaxLatency))
                    return false;
                if (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bMaxLatency) && this.m_uiMaxLatency != param.m_uiMaxLatency)
                    return false;

                // Reaching here means the two sides agree on which of the six fields are active,
                // and every active value matches.
                return true;
            }

            public override int GetHashCode()
            {
                // Inactive fields add 0 instead of their value, so two settings that Equals treats
                // as the same, differing only in ignored fields, also hash the same.
                int hash = this.m_uiActiveParams.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bBitRate) ? this.m_uiBitRate.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bProfile) ? this.m_eProfile.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bQualityLevel) ? this.m_eQualityLevel.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bStreamFormat) ? this.m_eStreamFormat.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bUseTns) ? this.m_bUseTns.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + (this.m_uiActiveParams.HasFlag(AudioEncodingActiveParams.m_bMaxLatency) ? this.m_uiMaxLatency.GetHashCode() : 0);

                return hash;
            }

            public override string ToString()
            {
                // Prints all six values whatever the active flags say, so inactive fields still
                // appear with whatever they hold.
                return string.Format(CultureInfo.InvariantCulture, "Bitrate = {0}, Profile = {1}, Quality = {2}, StreamFormat = {3}, UseTNS = {4}, MaxLatency = {5}",
                                     this.m_uiBitRate, this.m_eProfile, this.m_eQualityLevel, this.m_eStreamFormat, this.m_bUseTns, this.m_uiMaxLatency);
            }
        }

        /// <summary>
        /// Describes one thermometer; ByValTStr with SizeConst 16 marshals the name as an inline
        /// 16-character buffer, so a longer name is cut to fit that buffer along with its
        /// terminator.
        /// </summary>
        [Serializable]
        public struct Xmsl_ThermometerInfo
        {
            public Xmsl_SubDeviceType m_eSubDeviceType;
            public uint m_uiThermometerId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string m_szName;

            public static bool operator ==(Xmsl_ThermometerInfo value1, Xmsl_ThermometerInfo value2)
            {
                return value1.Equals(value2);
            }

            public static bool operator !=(Xmsl_ThermometerInfo value1, Xmsl_ThermometerInfo value2)
            {
                return !(value1 == value2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Xmsl_ThermometerInfo param = (Xmsl_ThermometerInfo)obj;

                // Names compare with string ==, an ordinal, case-sensitive comparison under which
                // two null names are equal.
                return (this.m_eSubDeviceType == param.m_eSubDeviceType &&
                        this.m_uiThermometerId == param.m_uiThermometerId &&
                        this.m_szName == param.m_szName);
            }

            public override int GetHashCode()
            {
                int hash = this.m_eSubDeviceType.GetHashCode();
                // A null name hashes as 0, in line with Equals treating two null names as equal;
                // folding the name before the id differs from the order used in Equals, which does
                // not affect consistency.
                hash = ((hash << 2) | (hash >> 30)) + (m_szName != null ? m_szName.GetHashCode() : 0);
                hash = ((hash << 2) | (hash >> 30)) + m_uiThermometerId.GetHashCode();

                return hash;
            }

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "Thermometer ID = {0}, Type = {1}, Name = {2}",
                                     this.m_uiThermometerId, this.m_eSubDeviceType, this.m_szName);
            }
        }
    }
}
