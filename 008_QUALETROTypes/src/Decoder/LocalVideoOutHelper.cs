/*
 * Maps between short video-format names such as "1080p59", a table of fixed timing presets,
 * black-burst genlock resolutions and reported video modes, and rewrites a name's frame rate to
 * follow a genlock rate. The name string is the common key: one lookup turns a name into a preset,
 * and its inverse walks the same presets to turn a preset back into a name. Names also come from a
 * genlock enum value or from a VideoMode's height, scan type and rate. Every path that cannot
 * match falls back to "1080p60". The only shared state is the readonly presets, built once when
 * the class is first used; no call order is needed.
 */
using System;
using System.Text.RegularExpressions;

namespace QUALETRO.Types.Decoder;

/// <summary>
/// Every member is static and holds no per-call state, so the conversions can be called in any
/// order without setup.
/// </summary>
public static class LocalVideoOutHelper
{
    #region Internal Data

    /// <summary>
    /// 486-line interlaced preset at 2967/99, about 29.97. The totals-times-rate relation noted on
    /// the HD entries below does not hold for its PixelClock, so its numbers cannot be checked that
    /// way.
    /// </summary>
    static readonly VideoParameters SgoVidParamNTSC = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 720, Height = 486 },
            FrameRate = new FrameRate { Numerator = 2967, Denominator = 99 },
            IsInterlaced = true,
        },
        PixelClock = 15730,
        HorizontalFrontPorch = 16,
        HorizontalBackPorch = 58,
        HorizontalSync = 64,
        VerticalFrontPorch = 3,
        VerticalBackPorch = 13,
        VerticalSync = 3,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 576-line interlaced preset at 25/1. As with NTSC, its PixelClock is not the product of its
    /// totals and rate.
    /// </summary>
    static readonly VideoParameters SgoVidParamPAL = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 720, Height = 576 },
            FrameRate = new FrameRate { Numerator = 25, Denominator = 1 },
            IsInterlaced = true,
        },
        PixelClock = 15630,
        HorizontalFrontPorch = 12,
        HorizontalBackPorch = 68,
        HorizontalSync = 64,
        VerticalFrontPorch = 10,
        VerticalBackPorch = 10,
        VerticalSync = 4,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Horizontal total 1280+110+220+40 = 1650 and vertical total 720+5+20+5 = 750, and 1650 × 750
    /// × 60 = 74,250,000, which is PixelClock × 1000. Every progressive entry in this table keeps
    /// that product, up to rounding for the fractional rates, so changing a porch or sync width
    /// without the clock or rate breaks the match.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p60 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 60, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 110,
        HorizontalBackPorch = 220,
        HorizontalSync = 40,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Same geometry as 720p60, but at 5934/99 ≈ 59.94, so 1650 × 750 × 59.94 gives the lower
    /// PixelClock of 74175.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p59 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 5934, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 74175,
        HorizontalFrontPorch = 110,
        HorizontalBackPorch = 220,
        HorizontalSync = 40,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Only the front porch differs from 720p60, 440 instead of 110, which stretches the line to
    /// 1980; 1980 × 750 × 50 keeps the 74,250,000 product.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p50 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 50, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 440,
        HorizontalBackPorch = 220,
        HorizontalSync = 40,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Line total 1280+1720+220+80 = 3300, and 3300 × 750 × 30 = 74,250,000. Its sync width is 80
    /// where the other 720-line entries use 40.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p30 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 30, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 1720,
        HorizontalBackPorch = 220,
        HorizontalSync = 80,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Same 3300-pixel line as 720p30 (front porch 1760 with sync 40 instead of 1720 with 80), run
    /// at 2967/99 ≈ 29.97, hence PixelClock 74175.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p29 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 2967, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 74175,
        HorizontalFrontPorch = 1760,
        HorizontalBackPorch = 220,
        HorizontalSync = 40,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Front porch 2420 gives a 3960-pixel line; 3960 × 750 × 25 = 74,250,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p25 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 25, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 2420,
        HorizontalBackPorch = 220,
        HorizontalSync = 40,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 3300-pixel line at 24 frames: 3300 × 750 × 24 = 59,400,000, so this entry's PixelClock is
    /// 59400 rather than 74250.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p24 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 24, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 59400,
        HorizontalFrontPorch = 1760,
        HorizontalBackPorch = 220,
        HorizontalSync = 40,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// As 720p24 but at 2374/99 ≈ 23.98, which brings PixelClock down to 59341.
    /// </summary>
    static readonly VideoParameters SgoVidParam720p23 = new()
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1280, Height = 720 },
            FrameRate = new FrameRate { Numerator = 2374, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 59341,
        HorizontalFrontPorch = 1760,
        HorizontalBackPorch = 220,
        HorizontalSync = 40,
        VerticalFrontPorch = 5,
        VerticalBackPorch = 20,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Totals 1920+88+148+44 = 2200 by 1080+4+36+5 = 1125; 2200 × 1125 × 60 = 148,500,000. This is
    /// also the preset every lookup falls back to.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p60 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 60, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 148500,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Same blanking as 1080p60 at 5934/99 ≈ 59.94, giving PixelClock 148352.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p59 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 5934, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 148352,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Front porch 528 makes a 2640-pixel line; 2640 × 1125 × 50 = 148,500,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p50 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 50, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 148500,
        HorizontalFrontPorch = 528,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Same blanking as 1080p60 at half the rate, so the product halves to 74,250,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p30 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 30, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 1080p30 blanking at 2967/99 ≈ 29.97, giving PixelClock 74175.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p29 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 2967, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 74175,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// The 2640-pixel line of 1080p50 at 25 frames: 2640 × 1125 × 25 = 74,250,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p25 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 25, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 528,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Front porch 638 makes a 2750-pixel line; 2750 × 1125 × 24 = 74,250,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p24 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 24, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 638,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Rate 11868/495 ≈ 23.976, where 720p23 and 2160p23 use 2374/99 ≈ 23.98; both give 23 under
    /// whole-number division in GetStringFromNetClientInfo.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080p23 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 11868, Denominator = 495 },
            IsInterlaced = false,
        },
        PixelClock = 74175,
        HorizontalFrontPorch = 638,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 4,
        VerticalBackPorch = 36,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Interlaced; horizontal timing matches 1080p30, but the vertical porches are 2 and 15 instead
    /// of the 4 and 36 used by the progressive 1080 entries.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080i30 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 30, Denominator = 1 },
            IsInterlaced = true,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 2,
        VerticalBackPorch = 15,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 1080i30 timing at 2967/99 ≈ 29.97, with PixelClock 74175.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080i29 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 2967, Denominator = 99 },
            IsInterlaced = true,
        },
        PixelClock = 74175,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 2,
        VerticalBackPorch = 15,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Interlaced at 25 frames, taking the 528 front porch of the 25 and 50 progressive entries and
    /// the vertical values of the other interlaced 1080 entries.
    /// </summary>
    static readonly VideoParameters SgoVidParam1080i25 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 1920, Height = 1080 },
            FrameRate = new FrameRate { Numerator = 25, Denominator = 1 },
            IsInterlaced = true,
        },
        PixelClock = 74250,
        HorizontalFrontPorch = 528,
        HorizontalBackPorch = 148,
        HorizontalSync = 44,
        VerticalFrontPorch = 2,
        VerticalBackPorch = 15,
        VerticalSync = 5,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 3840 wide; totals 3840+176+296+88 = 4400 by 2160+8+72+10 = 2250, and 4400 × 2250 × 30 =
    /// 297,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p30 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 30, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 297000,
        HorizontalFrontPorch = 176,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 2160p30 timing at 2967/99 ≈ 29.97, giving PixelClock 296703.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p29 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 2967, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 296703,
        HorizontalFrontPorch = 176,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Front porch 1056 makes a 5280-pixel line; 5280 × 2250 × 25 = 297,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p25 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 25, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 297000,
        HorizontalFrontPorch = 1056,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Front porch 1276 makes a 5500-pixel line; 5500 × 2250 × 24 = 297,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p24 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 24, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 297000,
        HorizontalFrontPorch = 1276,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 2160p24 timing at 2374/99 ≈ 23.98, giving PixelClock 296703.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p23 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 2374, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 296703,
        HorizontalFrontPorch = 1276,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 2160p30 blanking at twice the rate: 4400 × 2250 × 60 = 594,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p60 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 60, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 594000,
        HorizontalFrontPorch = 176,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 2160p60 blanking at 5934/99 ≈ 59.94, giving PixelClock 593406.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p59 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 5934, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 593406,
        HorizontalFrontPorch = 176,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// The 5280-pixel line of 2160p25 at 50 frames: 5280 × 2250 × 50 = 594,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam2160p50 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 3840, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 50, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 594000,
        HorizontalFrontPorch = 1056,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 4096 wide, which is what separates the "4K" names from the 3840-wide "2160p" ones. Totals
    /// 4096+1020+296+88 = 5500 by 2250, run at 2374/99 ≈ 23.98.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp23 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 2374, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 296703,
        HorizontalFrontPorch = 1020,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Same 5500-pixel line as 4Kp23 at exactly 24: 5500 × 2250 × 24 = 297,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp24 = new VideoParameters
    {

        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 24, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 297000,
        HorizontalFrontPorch = 1020,
        HorizontalBackPorch = 296,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Back porch 128 rather than 296, with front porch 968, still gives a 5280-pixel line; 5280 ×
    /// 2250 × 25 = 297,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp25 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 25, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 297000,
        HorizontalFrontPorch = 968,
        HorizontalBackPorch = 128,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// Front porch 88 and back porch 128 give a 4400-pixel line, as in 2160p30, here at 2967/99 ≈
    /// 29.97.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp29 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 2967, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 296703,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 128,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 4400-pixel line at 30: 4400 × 2250 × 30 = 297,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp30 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 30, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 297000,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 128,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 5280-pixel line as in 4Kp25, doubled to 50 frames for 594,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp50 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 50, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 594000,
        HorizontalFrontPorch = 968,
        HorizontalBackPorch = 128,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 4400-pixel line at 5934/99 ≈ 59.94, giving PixelClock 593406.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp59 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 5934, Denominator = 99 },
            IsInterlaced = false,
        },
        PixelClock = 593406,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 128,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    /// <summary>
    /// 4400-pixel line at 60: 4400 × 2250 × 60 = 594,000,000.
    /// </summary>
    static readonly VideoParameters SgoVidParam4Kp60 = new VideoParameters
    {
        Mode = new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 60, Denominator = 1 },
            IsInterlaced = false,
        },
        PixelClock = 594000,
        HorizontalFrontPorch = 88,
        HorizontalBackPorch = 128,
        HorizontalSync = 88,
        VerticalFrontPorch = 8,
        VerticalBackPorch = 72,
        VerticalSync = 10,
        HorizontalSyncPolarity = true,
        VerticalSyncPolarity = true
    };

    #endregion

    /// <summary>
    /// Turns a genlock resolution into a format name. Progressive and PSF members at one rate give
    /// the same name. Fractional rates are named by their whole part, so 59.94 becomes "59" and
    /// 23.98 becomes "23".
    /// </summary>
    public static string GetStringFromGenlockResolution(
        BlackBurstResolution genlockRes)
    {
        // Any enum value without a case below keeps this value, so the result is never null or
        // empty.
        string retVal = "1080p60";
        switch (genlockRes)
        {
            case BlackBurstResolution.RESOLUTION_NTSC:
            {
                retVal = "NTSC";
                break;
            }
            case BlackBurstResolution.RESOLUTION_PAL:
            {
                retVal = "PAL";
                break;
            }
            case BlackBurstResolution.RESOLUTION_720P_59_94:
            {
                retVal = "720p59"; break;
            }
            case BlackBurstResolution.RESOLUTION_720P_60:
            {
                retVal = "720p60"; break;
            }
            case BlackBurstResolution.RESOLUTION_720P_50:
            {
                retVal = "720p50"; break;
            }
            case BlackBurstResolution.RESOLUTION_720P_29_97:
            {
                retVal = "720p29"; break;
            }
            case BlackBurstResolution.RESOLUTION_720P_30:
            {
                retVal = "720p30"; break;
            }
            case BlackBurstResolution.RESOLUTION_720P_25:
            {
                retVal = "720p25"; break;
            }
            case BlackBurstResolution.RESOLUTION_720P_23_98:
            {
                retVal = "720p23"; break;
            }
            case BlackBurstResolution.RESOLUTION_720P_24:
            {
                retVal = "720p24"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080I_29_97:
            {
                retVal = "1080i29"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080I_30:
            {
                retVal = "1080i30"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080I_25:
            {
                retVal = "1080i25"; break;
            }
            // The P and PSF members share one name here, so the name alone cannot tell which
            // genlock mode it came from.
            case BlackBurstResolution.RESOLUTION_1080P_29_97:
            case BlackBurstResolution.RESOLUTION_1080PSF_29_97:
            {
                retVal = "1080p29"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080P_30:
            case BlackBurstResolution.RESOLUTION_1080PSF_30:
            {
                retVal = "1080p30"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080P_25:
            case BlackBurstResolution.RESOLUTION_1080PSF_25:
            {
                retVal = "1080p25"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080P_50:
            {
                retVal = "1080p50"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080P_59_94:
            {
                retVal = "1080p59"; break;
            }
            case BlackBurstResolution.RESOLUTION_1080P_60:
            {
                retVal = "1080p60"; break;
            }
            // The "2048p" names are their own family; GetVideoParameterFromString has no case for
            // them and resolves them to its 1080p60 default.
            case BlackBurstResolution.RESOLUTION_2048P_23_98:
            {
                retVal = "2048p23"; break;
            }
            case BlackBurstResolution.RESOLUTION_2048P_24:
            {
                retVal = "2048p24"; break;
            }
            case BlackBurstResolution.RESOLUTION_2048P_25:
            {
                retVal = "2048p25"; break;
            }
            case BlackBurstResolution.RESOLUTION_2048P_29_97:
            {
                retVal = "2048p29"; break;
            }
            case BlackBurstResolution.RESOLUTION_2048P_30:
            {
                retVal = "2048p30"; break;
            }
            case BlackBurstResolution.RESOLUTION_2048P_50:
            {
                retVal = "2048p50"; break;
            }
            case BlackBurstResolution.RESOLUTION_2048P_59_94:
            {
                retVal = "2048p59"; break;
            }
            case BlackBurstResolution.RESOLUTION_2048P_60:
            {
                retVal = "2048p60"; break;
            }
            // Among the 2160-line and 4K members, only the 50, 59.94 and 60 rates have cases here.
            case BlackBurstResolution.RESOLUTION_2160P_50:
            {
                retVal = "2160p50"; break;
            }
            case BlackBurstResolution.RESOLUTION_2160P_59_94:
            {
                retVal = "2160p59"; break;
            }
            case BlackBurstResolution.RESOLUTION_2160P_60:
            {
                retVal = "2160p60"; break;
            }
            case BlackBurstResolution.RESOLUTION_4K_50:
            {
                retVal = "4Kp50"; break;
            }
            case BlackBurstResolution.RESOLUTION_4KP_59_94:
            {
                retVal = "4Kp59"; break;
            }
            case BlackBurstResolution.RESOLUTION_4KP_60:
            {
                retVal = "4Kp60"; break;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Extension method that resolves a name to one of the presets by exact, case-sensitive match.
    /// An unknown name resolves to the 1080p60 preset.
    /// </summary>
    public static VideoParameters GetVideoParameterFromString(
       this string videoParamString)
    {
        // There is no "1080p60" case, so this initial value is also what makes that exact name
        // resolve correctly.
        var videoParam = SgoVidParam1080p60;      // Default

        // A C# string switch compares ordinally, and a null string matches no constant case, so
        // null also returns the default without throwing.
        switch (videoParamString)
        {
            case "NTSC":
            {
                videoParam = SgoVidParamNTSC;
                break;
            }
            case "PAL":
            {
                videoParam = SgoVidParamPAL;
                break;
            }
            case "720p23":
            {
                videoParam = SgoVidParam720p23;
                break;
            }
            case "720p24":
            {
                videoParam = SgoVidParam720p24;
                break;
            }
            case "720p25":
            {
                videoParam = SgoVidParam720p25;
                break;
            }
            case "720p29":
            {
                videoParam = SgoVidParam720p29;
                break;
            }
            case "720p30":
            {
                videoParam = SgoVidParam720p30;
                break;
            }
            case "720p50":
            {
                videoParam = SgoVidParam720p50;
                break;
            }
            case "720p59":
            {
                videoParam = SgoVidParam720p59;
                break;
            }
            case "720p60":
            {
                videoParam = SgoVidParam720p60;
                break;
            }
            case "1080p59":
            {
                videoParam = SgoVidParam1080p59;
                break;
            }
            case "1080p50":
            {
                videoParam = SgoVidParam1080p50;
                break;
            }
            case "1080p30":
            {
                videoParam = SgoVidParam1080p30;
                break;
            }
            case "1080p24":
            {
                videoParam = SgoVidParam1080p24;
                break;
            }
            case "1080p23":
            {
                videoParam = SgoVidParam1080p23;
                break;
            }
            case "1080i30":
            {
                videoParam = SgoVidParam1080i30;
                break;
            }
            case "1080p25":
            {
                videoParam = SgoVidParam1080p25;
                break;
            }
            case "1080p29":
            {
                videoParam = SgoVidParam1080p29;
                break;
            }
            case "1080i29":
            {
                videoParam = SgoVidParam1080i29;
                break;
            }
            case "1080i25":
            {
                videoParam = SgoVidParam1080i25;
                break;
            }
            case "2160p60":
            {
                videoParam = SgoVidParam2160p60;
                break;
            }
            case "2160p59":
            {
                videoParam = SgoVidParam2160p59;
                break;
            }
            case "2160p50":
            {
                videoParam = SgoVidParam2160p50;
                break;
            }
            case "2160p30":
            {
                videoParam = SgoVidParam2160p30;
                break;
            }
            case "2160p29":
            {
                videoParam = SgoVidParam2160p29;
                break;
            }
            case "2160p25":
            {
                videoParam = SgoVidParam2160p25;
                break;
            }
            case "2160p24":
            {
                videoParam = SgoVidParam2160p24;
                break;
            }
            case "2160p23":
            {
                videoParam = SgoVidParam2160p23;
                break;
            }
            // "4K" names select the 4096-wide presets, while the "2160p" names above select the
            // 3840-wide ones.
            case "4Kp60":
            {
                videoParam = SgoVidParam4Kp60;
                break;
            }
            case "4Kp59":
            {
                videoParam = SgoVidParam4Kp59;
                break;
            }
            case "4Kp50":
            {
                videoParam = SgoVidParam4Kp50;
                break;
            }
            case "4Kp30":
            {
                videoParam = SgoVidParam4Kp30;
                break;
            }
            case "4Kp29":
            {
                videoParam = SgoVidParam4Kp29;
                break;
            }
            case "4Kp25":
            {
                videoParam = SgoVidParam4Kp25;
                break;
            }
            case "4Kp24":
            {
                videoParam = SgoVidParam4Kp24;
                break;
            }
            case "4Kp23":
            {
                videoParam = SgoVidParam4Kp23;
                break;
            }
        }
        return videoParam;
    }

    /// <summary>
    /// Inverse of GetVideoParameterFromString: it compares the argument with == against each preset
    /// in turn and returns the name of the first that compares equal. A preset obtained from that
    /// lookup maps back to its own name. Whether a separately built object with the same values
    /// matches depends on how VideoParameters defines ==.
    /// </summary>
    public static string GetStringFromVideoParameter(
        VideoParameters videoParam)
    {
        // Kept when nothing matches, which covers null and the 1080p60 preset itself, since that
        // preset has no branch.
        var resolution = "1080p60";         // Default

        // No two presets share the same size, rate and scan type, so reordering this chain does
        // not change the name returned for a preset taken from the table.
        if (videoParam == SgoVidParamNTSC)
        {
            resolution = "NTSC";
        }
        else if (videoParam == SgoVidParamPAL)
        {
            resolution = "PAL";
        }
        else if (videoParam == SgoVidParam720p23)
        {
            resolution = "720p23";
        }
        else if (videoParam == SgoVidParam720p24)
        {
            resolution = "720p24";
        }
        else if (videoParam == SgoVidParam720p25)
        {
            resolution = "720p25";
        }
        else if (videoParam == SgoVidParam720p29)
        {
            resolution = "720p29";
        }
        else if (videoParam == SgoVidParam720p30)
        {
            resolution = "720p30";
        }
        else if (videoParam == SgoVidParam720p50)
        {
            resolution = "720p50";
        }
        else if (videoParam == SgoVidParam720p59)
        {
            resolution = "720p59";
        }
        else if (videoParam == SgoVidParam720p60)
        {
            resolution = "720p60";
        }
        else if (videoParam == SgoVidParam1080p59)
        {
            resolution = "1080p59";
        }
        else if (videoParam == SgoVidParam1080p50)
        {
            resolution = "1080p50";
        }
        else if (videoParam == SgoVidParam1080p30)
        {
            resolution = "1080p30";
        }
        else if (videoParam == SgoVidParam1080p25)
        {
            resolution = "1080p25";
        }
        else if (videoParam == SgoVidParam1080p29)
        {
            resolution = "1080p29";
        }
        else if (videoParam == SgoVidParam1080p24)
        {
            resolution = "1080p24";
        }
        else if (videoParam == SgoVidParam1080p23)
        {
            resolution = "1080p23";
        }
        else if (videoParam == SgoVidParam1080i30)
        {
            resolution = "1080i30";
        }
        else if (videoParam == SgoVidParam1080i29)
        {
            resolution = "1080i29";
        }
        else if (videoParam == SgoVidParam1080i25)
        {
            resolution = "1080i25";
        }
        else if (videoParam == SgoVidParam2160p60)
        {
            resolution = "2160p60";
        }
        else if (videoParam == SgoVidParam2160p59)
        {
            resolution = "2160p59";
        }
        else if (videoParam == SgoVidParam2160p50)
        {
            resolution = "2160p50";
        }
        else if (videoParam == SgoVidParam2160p30)
        {
            resolution = "2160p30";
        }
        else if (videoParam == SgoVidParam2160p29)
        {
            resolution = "2160p29";
        }
        else if (videoParam == SgoVidParam2160p25)
        {
            resolution = "2160p25";
        }
        else if (videoParam == SgoVidParam2160p24)
        {
            resolution = "2160p24";
        }
        else if (videoParam == SgoVidParam2160p23)
        {
            resolution = "2160p23";
        }
        else if (videoParam == SgoVidParam4Kp60)
        {
            resolution = "4Kp60";
        }
        else if (videoParam == SgoVidParam4Kp59)
        {
            resolution = "4Kp59";
        }
        else if (videoParam == SgoVidParam4Kp50)
        {
            resolution = "4Kp50";
        }
        else if (videoParam == SgoVidParam4Kp30)
        {
            resolution = "4Kp30";
        }
        else if (videoParam == SgoVidParam4Kp29)
        {
            resolution = "4Kp29";
        }
        else if (videoParam == SgoVidParam4Kp25)
        {
            resolution = "4Kp25";
        }
        else if (videoParam == SgoVidParam4Kp24)
        {
            resolution = "4Kp24";
        }
        else if (videoParam == SgoVidParam4Kp23)
        {
            resolution = "4Kp23";
        }
        return resolution;
    }
    /// <summary>
    /// Builds a name from a reported mode: height, then "i" or "p", then the whole part of the
    /// frame rate. Only heights 720, 1080 and 2160 produce a name. Anything else, including the 486
    /// and 576 line modes, returns "1080p60".
    /// </summary>
    public static string GetStringFromNetClientInfo(
      VideoMode videoInfo)
    {
        var resolution = "1080p60";
        // The height is turned into text once so it can be tested against the three names and then
        // used as the prefix.
        var height = videoInfo.FrameSize.Height.ToString();
        if (height.Equals("720") ||
            height.Equals("1080") ||
            height.Equals("2160") )
        {
            // A 2160-line mode is named "4K" only when it is exactly 4096 wide. A 3840-wide mode
            // keeps "2160", so 4096×2160 progressive at 24/1 gives "4Kp24" and 3840×2160 gives
            // "2160p24".
            if (height.Equals("2160") &&
                videoInfo.FrameSize.Width == 4096)
            {
                height = "4K";
            }
            resolution = height + (videoInfo.IsInterlaced ? "i" : "p");
            // If Numerator and Denominator are integers, this division truncates, which yields the
            // short rate digits. For example, 5934/99 gives 59, 2967/99 gives 29, and both 2374/99
            // and 11868/495 give 23. With integers, a zero Denominator throws
            // DivideByZeroException.
            resolution += (videoInfo.FrameRate.Numerator /
                videoInfo.FrameRate.Denominator).ToString();
        }

        return resolution;
    }

    /// <summary>
    /// Rewrites the rate digits of a name to the matching rate in genlockFrameRate's family. The
    /// families are 23/29/59, 24/30/60 and 25/50. Rates 23–30 stay in that low group and 50–60 stay
    /// high, so "1080p29" with genlock 50 becomes "1080p25", and "720p50" with genlock 59 becomes
    /// "720p59".
    /// </summary>
    public static string FindNeareastMatchingResolution(
        this string currentResolution, int genlockFrameRate)
    {
        // Returned as is when the name holds none of the eight rate tokens, so "NTSC" with genlock
        // 25 returns just "25", not a name. An empty name behaves the same way, while a null name
        // throws NullReferenceException at the first Contains.
        var retVal = genlockFrameRate.ToString();          // Default

        // The checks run in this order and the first hit wins, so a name holding two candidate
        // tokens matches the earlier one. "2160p23" holds neither "21" nor "60" ahead of "23", but
        // any width or height containing one of these tokens would be rewritten too where Replace
        // is used, since it changes every occurrence.
        if (currentResolution.Contains("23"))
        {
            // In every branch, a genlock rate outside the listed values, such as 48 or 0, falls to
            // the else and keeps the current digits. For example, "2160p23" with genlock 60
            // becomes "2160p24".
            if (genlockFrameRate == 30 || genlockFrameRate == 60 ||
                genlockFrameRate == 24)
            {
                retVal = "24";
            }
            else if (genlockFrameRate == 25 || genlockFrameRate == 50)
            {
                retVal = "25";
            }
            else
            {
                retVal = "23";
            }
            retVal = currentResolution.Replace("23", retVal);
        }
        else if (currentResolution.Contains("24"))
        {
            // Example: "1080p24" with genlock 59 becomes "1080p23", and with genlock 50 it becomes
            // "1080p25".
            if (genlockFrameRate == 29 || genlockFrameRate == 59 ||
                genlockFrameRate == 23)
            {
                retVal = "23";
            }
            else if (genlockFrameRate == 25 || genlockFrameRate == 50)
            {
                retVal = "25";
            }
            else
            {
                retVal = "24";
            }
            retVal = currentResolution.Replace("24", retVal);
        }
        else if (currentResolution.Contains("25"))
        {
            // A 25 name moving to the 24/30/60 family always becomes 24, not 30, so "720p25" with
            // genlock 30 gives "720p24".
            if (genlockFrameRate == 29 || genlockFrameRate == 59 ||
                genlockFrameRate == 23)
            {
                retVal = "23";
            }
            else if (genlockFrameRate == 30 || genlockFrameRate == 60 ||
                genlockFrameRate == 24)
            {
                retVal = "24";
            }
            else
            {
                retVal = "25";
            }
            retVal = currentResolution.Replace("25", retVal);
        }
        else if (currentResolution.Contains("29"))
        {
            // Example: "1080i29" with genlock 60 becomes "1080i30", and with genlock 25 it becomes
            // "1080i25".
            if (genlockFrameRate == 30 || genlockFrameRate == 60 ||
                genlockFrameRate == 24)
            {
                retVal = "30";
            }
            else if (genlockFrameRate == 25 || genlockFrameRate == 50)
            {
                retVal = "25";
            }
            else
            {
                retVal = "29";
            }
            retVal = currentResolution.Replace("29", retVal);
        }
        else if (currentResolution.Contains("30"))
        {
            // Example: "2160p30" with genlock 23 becomes "2160p29".
            if (genlockFrameRate == 29 || genlockFrameRate == 59 ||
                genlockFrameRate == 23)
            {
                retVal = "29";
            }
            else if (genlockFrameRate == 25 || genlockFrameRate == 50)
            {
                retVal = "25";
            }
            else
            {
                retVal = "30";
            }
            retVal = currentResolution.Replace("30", retVal);
        }
        else if (currentResolution.Contains("50"))
        {
            // "2160p50" lands here, not in the "60" branch, because "50" is tested first. Replace
            // then touches only the "50", so with genlock 24 it becomes "2160p60".
            if (genlockFrameRate == 29 || genlockFrameRate == 59 ||
                genlockFrameRate == 23)
            {
                retVal = "59";
            }
            else if (genlockFrameRate == 30 || genlockFrameRate == 60 ||
                genlockFrameRate == 24)
            {
                retVal = "60";
            }
            else
            {
                retVal = "50";
            }
            retVal = currentResolution.Replace("50", retVal);
        }
        else if (currentResolution.Contains("59"))
        {
            // A 59 name stays in the high group: genlock 25 gives 50 and genlock 30 gives 60.
            if (genlockFrameRate == 25 || genlockFrameRate == 50)
            {
                retVal = "50";
            }
            else if (genlockFrameRate == 30 || genlockFrameRate == 60 ||
                genlockFrameRate == 24)
            {
                retVal = "60";
            }
            else
            {
                retVal = "59";
            }
            retVal = currentResolution.Replace("59", retVal);
        }
        else if (currentResolution.Contains("60"))
        {
            // Reached only when no earlier token matched, for names like "1080p60", "2160p60" and
            // "4Kp60".
            if (genlockFrameRate == 25 || genlockFrameRate == 50)
            {
                retVal = "50";
            }
            else if (genlockFrameRate == 29 || genlockFrameRate == 59 ||
                genlockFrameRate == 23)
            {
                retVal = "59";
            }
            else
            {
                retVal = "60";
            }
            // Only the last "60" is replaced, because that is the rate. "2160p60" also holds "60"
            // inside "2160", so with genlock 25 this gives "2160p50", where Replace would give
            // "2150p50".
            var rateIndex = currentResolution.LastIndexOf("60", StringComparison.Ordinal);
            // The text before the rate and anything after its two digits are kept; in the usual
            // names nothing follows the rate.
            retVal = currentResolution.Substring(0, rateIndex) + retVal + currentResolution.Substring(rateIndex + 2);
        }
        return retVal;
    }

    /// <summary>
    /// Returns true when the string contains a name the pattern accepts. 2160p accepts the same
    /// rates as 720p.
    /// </summary>
    public static bool ValidateInputResolution(string currentResolution)
    {
        // Allowed values 50/59/60 for 720p, 23/24/25/29/30/50/59/60 for 1080p, 25/29/30 for 1080i

        const string pattern = @"((720p|2160p)(50|59|60))|(1080((i(25|29|30))|(p(23|24|25|29|30|50|59|60))))";

        // Regex.IsMatch throws on a null input, so null is turned into the empty string. The empty
        // string never matches, so null yields false.
        currentResolution ??= string.Empty;

        // The pattern has no ^ or $ anchors, so any string that contains an accepted name passes,
        // for example "x1080p60" or "1080p600". Matching is case-sensitive, so "1080P60" fails.
        // "720p25", "NTSC", "PAL" and the "4K" names are rejected.
        if (!Regex.IsMatch(currentResolution, pattern))
            return false;
        return true;
    }


}
