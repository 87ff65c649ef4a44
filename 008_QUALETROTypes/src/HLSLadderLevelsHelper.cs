namespace QUALETRO.Types
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>HLS Ladder level settings generator</summary>
    public class HLSLadderLevelsHelper
    {
        private static List<System.Tuple<AspectRatio, int, int>> presetEncodingLevels;

        /// <summary>Initializes static members of the <see cref="HLSLadderLevelsHelper"/> class.</summary>
        static HLSLadderLevelsHelper()
        {
            // Within each aspect ratio the presets are listed from largest to smallest.
            // BuildLadderSizes relies on this order: the first match is the largest size below the
            // source and the last is the smallest.
            presetEncodingLevels = new List<Tuple<AspectRatio, int, int>>();

            // Combine
            // http://www.crunchbasenetwork.com/top-100-apple-ipad-websites-1
            // http://abr.streamroot.io/
            //       Our Recommendation Resolution(s) Bitrate
            // 1920x1080 2,000 kbps
            //  640x360    480 kbps
            //  768x432    615 kbps
            // 1280x720 1,000 kbps
            //  960x540    730 kbps
            //  768x432    615 kbps
            //  480x270    450 kbps
            //  416x234    395 kbps
            //  256x144    245 kbps
            // http://articles.chicagotribune.com/2015-03-30/business/ct-macbook-resolution-switching-tip-0401-biz-20150330_1_macbook-macbook-pro-mac
            // 16:9
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 3840, 2160));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 1920, 1080));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 1280, 720));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 960, 540));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 640, 360));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 480, 270));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 416, 234));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by9, 256, 144));

            // 4:3
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect4by3, 3200, 2400));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect4by3, 1600, 1200));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect4by3, 1280, 960));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect4by3, 640, 480));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect4by3, 320, 240));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect4by3, 240, 180));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect4by3, 160, 120));

            // 16:10
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 2560, 1600));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 1680, 1050));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 1280, 800));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 960, 600));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 768, 480));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 640, 400));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 480, 300));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 320, 200));
            presetEncodingLevels.Add(Tuple.Create(AspectRatio.Aspect16by10, 240, 150));
        }

        /// <summary>Supported aspect ratios.</summary>
        public enum AspectRatio
        {
            /// <summary>Aspect ratio is 16:9</summary>
            Aspect16by9,

            /// <summary>Aspect ratio is 4:3</summary>
            Aspect4by3,

            /// <summary>Aspect ratio is 16:10</summary>
            Aspect16by10,

            /// <summary>Aspect ratio is not standard</summary>
            AspectNotStandard
        }

        /// <summary>Gets ladder settings for a defined ladder levelindex</summary>
        /// <param name="requiredLadderLevelIndex">Index of the live video encoding settings to be used.</param>
        /// <param name="maxLadderCount">Ladder step count limit.</param>
        /// <param name="sourceVideoSize">Source video size</param>
        /// <param name="sourceBitRate">Source video bit rate, in Kbps.</param>
        /// <param name="sourceIsInterlaced">True if source is interlaced video.</param>
        /// <returns>Ladder level settings at the required ladder level index.</returns>
        public static HLSLadderLevelSettings GetLadderLevel(int requiredLadderLevelIndex, int maxLadderCount, Size sourceVideoSize, int sourceBitRate, bool sourceIsInterlaced)
        {
            // An index equal to or above the count is rejected here. A negative index fails later
            // in the list indexer.
            if (requiredLadderLevelIndex >= maxLadderCount)
            {
                throw new ArgumentOutOfRangeException("requiredLadderLevelIndex", $"{requiredLadderLevelIndex} exceeds {nameof(maxLadderCount)} which is {maxLadderCount}.");
            }


            // The whole ladder is rebuilt on every call, even though only one level is returned.
            List<HLSLadderLevelSettings> ladderLevels = GetLadderLevels(maxLadderCount, sourceVideoSize, sourceBitRate, sourceIsInterlaced);

            return ladderLevels[requiredLadderLevelIndex];
        }

        /// <summary>Gets ladder settings for a defined ladder levelindex</summary>
        /// <param name="maxLadderCount">Ladder step count limit.</param>
        /// <param name="sourceVideoSize">Source video size</param>
        /// <param name="sourceBitRate">Source video bit rate, in kbps.</param>
        /// <param name="sourceIsInterlaced">True if source is interlaced video.</param>
        /// <returns>List of ladder level settings, starting with the source video resolution.</returns>
        public static List<HLSLadderLevelSettings> GetLadderLevels(int maxLadderCount, Size sourceVideoSize, int sourceBitRate, bool sourceIsInterlaced)
        {
            // A null source size fails inside BuildLadderSizes when its width is read.
            List<Size> ladderSizes = BuildLadderSizes(maxLadderCount, sourceVideoSize);

            List<HLSLadderLevelSettings> ladderSettings = new List<HLSLadderLevelSettings>();

            Size clonedSourceVideoSize = sourceVideoSize?.DeepClone() as Size;

            int index = 0;

            foreach (var videoSize in ladderSizes)
            {
                // Every level gets its own Size, because BuildLadderSizes returns the caller's
                // source instance first and repeats one instance when padding.
                Size clonedVideoSize = new Size() { Width = videoSize.Width, Height = videoSize.Height };

                // Description, IsEnabled and FrameRateDivider keep their defaults of empty, true
                // and 1.
                ladderSettings.Add(new HLSLadderLevelSettings()
                {
                    LadderVideoSize = clonedVideoSize,
                    VideoBitRate = GetBitRate(clonedSourceVideoSize, clonedVideoSize, (uint)sourceBitRate, sourceIsInterlaced),
                    LadderIndex = index++,
                    LadderCount = maxLadderCount
                });
            }

            if (ladderSettings.Count() < maxLadderCount)
            {
                throw new InvalidOperationException("Unable to generate ladder levels.");
            }

            return ladderSettings;
        }

        /// <summary>Builds the ladder sizes.</summary>
        /// <param name="maxLadderStepCount">Ladder step count limit.</param>
        /// <param name="sourceVideoSize">Source video size</param>
        /// <returns>List of Size instances containing the width/height resolutions, starting with the source video resolution.</returns>
        public static List<Size> BuildLadderSizes(int maxLadderStepCount, Size sourceVideoSize)
        {
            // Example: 1366x768 matches none of the three ratios and takes the halving path below.
            AspectRatio sourceAspectRatio = CalculateAspectRatio(sourceVideoSize.Width, sourceVideoSize.Height);

            List<Size> ladderSizes = new List<Size>();

            // The source resolution is always the first ladder
            ladderSizes.Add(sourceVideoSize);

            if (sourceAspectRatio == AspectRatio.AspectNotStandard)
            {
                // To keep it simple ladders will be calculated as half of the pixel area.        
                const double ratio = 0.707107;

                // 0.707107 is about one over the square root of two, so each step roughly halves
                // the pixel area. Both sides are rounded up to a multiple of 16. Example: 1000x500
                // gives 720x368, then 512x272.
                int calculatedWidth = (int)(Math.Ceiling((double)(sourceVideoSize.Width * ratio / 16.0)) * 16.0);
                int calculatedHeight = (int)(Math.Ceiling((double)(sourceVideoSize.Height * ratio / 16)) * 16);

                // Halving stops once the height is 120 or less, so a short source may yield fewer
                // sizes than requested. The padding below fills the rest.
                while (ladderSizes.Count < maxLadderStepCount && calculatedHeight > 120)
                {
                    ladderSizes.Add(new Size() { Width = calculatedWidth, Height = calculatedHeight });
                    calculatedWidth = (int)(Math.Ceiling((double)(calculatedWidth * ratio / 16)) * 16);
                    calculatedHeight = (int)(Math.Ceiling((double)(calculatedHeight * ratio / 16)) * 16);
                }
            }
            else
            {
                // Only presets of the same ratio and strictly lower height are candidates, so the
                // source size is never repeated from the table.
                var otherLevels = presetEncodingLevels.Where(i => i.Item1 == sourceAspectRatio && i.Item3 < sourceVideoSize.Height).ToList();
                int maxOtherLevels = otherLevels.Count;

                // With enough candidates, the largest few and the smallest one are kept to spread
                // the ladder. Example: a 1920x1080 source with four steps yields 1920x1080,
                // 1280x720, 960x540 and 256x144.
                if (otherLevels.Count >= maxLadderStepCount)
                {
                    switch (maxLadderStepCount)
                    {
                        case 2:
                            ladderSizes.Add(new Size() { Width = otherLevels[0].Item2, Height = otherLevels[0].Item3 });
                            break;

                        case 3:
                            ladderSizes.Add(new Size() { Width = otherLevels[0].Item2, Height = otherLevels[0].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 1].Item2, Height = otherLevels[maxOtherLevels - 1].Item3 });
                            break;

                        case 4:
                            ladderSizes.Add(new Size() { Width = otherLevels[0].Item2, Height = otherLevels[0].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[1].Item2, Height = otherLevels[1].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 1].Item2, Height = otherLevels[maxOtherLevels - 1].Item3 });
                            break;

                        case 5:
                            ladderSizes.Add(new Size() { Width = otherLevels[0].Item2, Height = otherLevels[0].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[1].Item2, Height = otherLevels[1].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 2].Item2, Height = otherLevels[maxOtherLevels - 2].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 1].Item2, Height = otherLevels[maxOtherLevels - 1].Item3 });
                            break;

                        case 6:
                            ladderSizes.Add(new Size() { Width = otherLevels[0].Item2, Height = otherLevels[0].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[1].Item2, Height = otherLevels[1].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[2].Item2, Height = otherLevels[2].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 2].Item2, Height = otherLevels[maxOtherLevels - 2].Item3 });
                            ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 1].Item2, Height = otherLevels[maxOtherLevels - 1].Item3 });
                            break;

                        default:
                            if (maxLadderStepCount > 6)
                            {
                                for (int levelIndex = 0; levelIndex < maxLadderStepCount - 3; levelIndex++)
                                {
                                    ladderSizes.Add(new Size() { Width = otherLevels[levelIndex].Item2, Height = otherLevels[levelIndex].Item3 });
                                }

                                ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 2].Item2, Height = otherLevels[maxOtherLevels - 2].Item3 });
                                ladderSizes.Add(new Size() { Width = otherLevels[maxOtherLevels - 1].Item2, Height = otherLevels[maxOtherLevels - 1].Item3 });
                            }

                            break;
                    }
                }
                else
                {
                    // With too few candidates, all of them are used in descending order.
                    foreach (var presetEncodingLevel in otherLevels)
                    {
                        ladderSizes.Add(new Size() { Width = presetEncodingLevel.Item2, Height = presetEncodingLevel.Item3 });
                    }
                }
            }

            // Copy the last size till we reach the limit of maxLadderStepCount (total ladders including source resolution.)            
            int missingResolutionCount = maxLadderStepCount - ladderSizes.Count;
            // When the list is already at or above the limit, the count is zero or negative and
            // nothing is added. Padded entries are the same instance as the last real size.
            for (int missingIndex = 0; missingIndex < missingResolutionCount; missingIndex++)
            {
                ladderSizes.Add(ladderSizes[ladderSizes.Count() - 1]);
            }

            return ladderSizes;
        }

        /// <summary>Gets the bit rate.</summary>
        /// <param name="sourceVideoSize">Size of the source video.</param>
        /// <param name="videoSize">Size of the video.</param>
        /// <param name="sourceBitRate">The source bit rate.</param>
        /// <param name="sourceIsInterlaced">if set to <c>true</c> [source is interlaced].</param>
        /// <returns>Returns bit rate value</returns>
        private static int GetBitRate(Size sourceVideoSize, Size videoSize, uint sourceBitRate, bool sourceIsInterlaced)
        {
            const double videoBitRateDivider = 1.075;
            const uint minimumRationalBitRate = 2000u;

            // About 1/1.075 of the source rate is treated as video and the rest as audio, which is
            // added unscaled to every level. Example: 5000 kbps splits into 4651 video and 349
            // audio.
            double videoBitRate = (uint)(sourceBitRate / videoBitRateDivider);
            uint audioBitRate = sourceBitRate - (uint)videoBitRate;
            // Width times height is an integer product. The video rate is then spread per pixel as
            // a double.
            double videoBitRatePerPixel = videoBitRate / (sourceVideoSize.Width * sourceVideoSize.Height);

            // Example: a 1920x1080 source at 5000 kbps scaled to 1280x720 gives 2067 plus 349,
            // which is 2416.
            uint generatedBitRate = (uint)(videoBitRatePerPixel * videoSize.Height * videoSize.Width) + audioBitRate;

            if (sourceIsInterlaced == true)
            {
                // Interlaced sources get at least 2000 kbps at every level.
                generatedBitRate = Math.Max(generatedBitRate, minimumRationalBitRate); /// Rational bitrate only for ladder. Source sh'd stay as it is.
            }

            // The rate is rounded up to the next multiple of 1000, so 2416 becomes 3000 and an
            // exact 5000 stays 5000.
            return (int)(Math.Ceiling((double)generatedBitRate / 1000) * 1000);
        }

        /// <summary>Calculates the aspect ratio.</summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns>Aspect ratio value</returns>
        private static AspectRatio CalculateAspectRatio(int width, int height)
        {
            // Integer cross-multiplication avoids floating-point comparison. 1920x1080 matches
            // 16:9 since both products are 17280. A 0x0 size also counts as 16:9 because both
            // sides are zero.
            if (width * 9 == height * 16)
            {
                return AspectRatio.Aspect16by9;
            }
            else if (width * 10 == height * 16)
            {
                return AspectRatio.Aspect16by10;
            }
            else if (width * 3 == height * 4)
            {
                return AspectRatio.Aspect4by3;
            }

            return AspectRatio.AspectNotStandard;
        }
    }
}
