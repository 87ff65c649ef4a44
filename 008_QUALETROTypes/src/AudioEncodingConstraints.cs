using System;

namespace QUALETRO.Types
{
    /// <summary>
    /// Utility class that specifies the constraints  and offers utility methods. 
    /// </summary>
    public static class AudioEncodingConstraints
    {
        #region Members
        /// <summary>
        /// Contains the minimum bitarte supported by the audio encoder.
        /// Unit Kbps. 
        /// </summary>
        public static readonly int MinimumBitrate = 32; //32 Kbps;
        ///<summary>
        /// Contains the minimum sampleRate supported by AACProfile.LC encoding profile.
        ///</summary>
        public static readonly int MinimumSamplingRateSupportedByAACProfileLC = 8000;
        ///<summary>
        /// Contains the maximum sampleRate supported by AACProfile.LC encoding profile.
        ///</summary>
        public static readonly int MaximumSamplingRateSupportedByAACProfileLC = 128000;
        ///<summary>
        /// Contains the minimum sampleRate supported by AACProfile.HEV1 encoding profile.
        ///</summary>
        public static readonly int MinimumSamplingRateSupportedByAACProfileHEV1 = 32000;
        ///<summary>
        /// Contains the maximum sampleRate supported by AACProfile.HEV1 encoding profile.
        ///</summary>
        public static readonly int MaximumSamplingRateSupportedByAACProfileHEV1 = 48000;
        ///<summary>
        /// Contains the minimum sampleRate supported by AACProfile.HEV2 encoding profile.
        ///</summary>
        public static readonly int MinimumSamplingRateSupportedByAACProfileHEV2 = 32000;
        ///<summary>
        /// Contains the maximum sampleRate supported by AACProfile.HEV2 encoding profile.
        ///</summary>
        public static readonly int MaximumSamplingRateSupportedByAACProfileHEV2 = 48000;
        /// <summary>
        /// Constans specifying the maximum number of audio channels supported 
        /// by any type of audio encoding. 
        /// </summary>
        public static readonly int MaximumNumberOfAudioChannelsSupportedByAACEncoder = 2;
        #endregion

        #region Public Methods
        /// <summary>
        /// Give the maximum  bitrate for a specific endoding profile. 
        /// This value depends on the sampling rate and the channel count.
        /// </summary>
        /// <param name="samplingRate"> sampling rate of the input audio.  </param>
        /// <param name="channelCount"> channel count of the input audio. </param>
        /// <param name="encodingProfile"> Profile that has to be used for the encoding process </param>
        /// <returns> The maximum bitrate depending on the sampling rate and channel count. </returns>
        public static int GetMaxBitrate(int samplingRate, int channelCount, AACProfile encodingProfile)
        {
            // Checked before the profile, so a channel count below 1 throws whatever the profile
            // is.
            if (channelCount < 1)
            {
                throw new ArgumentOutOfRangeException("channelCount", channelCount, "Channel count must be 1 or above");
            }
            switch (encodingProfile)
            {
                case AACProfile.HEV1:
                    if (samplingRate < MinimumSamplingRateSupportedByAACProfileHEV1 ||
                        samplingRate > MaximumSamplingRateSupportedByAACProfileHEV1)
                    {
                        throw new ArgumentOutOfRangeException("samplingRate", samplingRate,
                            "Sampling rate outside valid range ofr AACProfile.HEV1");
                    }
                    // The result is in Kbps and truncated by integer division. 48000 Hz stereo
                    // gives 3 * 48000 * 2 / 1000 = 288. 44100 Hz stereo gives 264.
                    return ((3 * samplingRate * channelCount) / 1000);
                case AACProfile.HEV2:
                    if (samplingRate < MinimumSamplingRateSupportedByAACProfileHEV2 ||
                        samplingRate > MaximumSamplingRateSupportedByAACProfileHEV2)
                    {
                        throw new ArgumentOutOfRangeException("samplingRate", samplingRate,
                            "Sampling rate outside valid range ofr AACProfile.HEV2");
                    }
                    // Channel count is not used here, so 48000 Hz gives 144 for any channel count.
                    return ((3 * samplingRate) / 1000);
                case AACProfile.LC:
                    if (samplingRate < MinimumSamplingRateSupportedByAACProfileLC ||
                        samplingRate > MaximumSamplingRateSupportedByAACProfileLC)
                    {
                        throw new ArgumentOutOfRangeException("samplingRate", samplingRate,
                            "Sampling rate outside valid range ofr AACProfile.LC");
                    }
                    // This is twice the HEV1 rate. 48000 Hz stereo gives 576, and 8000 Hz mono
                    // gives 48.
                    return ((6 * samplingRate * channelCount) / 1000);
                default:
                    // Any profile value other than LC, HEV1 or HEV2 is rejected.
                    throw new ArgumentException("Invalid encoding profile: " + encodingProfile.ToString(),
                        "encodingProfile");
            }
        }
        /// <summary>
        /// Method that enforces the constraints on a given audio audioSettings object.
        /// It assures that the bit rate of the <paramref name="audioSettings"/> 
        /// in enconding output are adequate. 
        /// If there is any problem it adapts the audioSettings in order to assure proper encoding results.
        /// In addition to that this method will also check the audio encoding profile specified 
        /// in the audio settings against the the input audio sample rate and channel count. 
        /// If the specified encoding profile is not supported, it will switch it to the appropriate value.
        /// </summary>
        /// <param name="audioSettings"> Contains the audio encoding output specification. </param>
        /// <param name="samplingRate"> The encoding input sampling rate. </param>
        /// <param name="sampleSize"> The encoding input samlpe size. </param>
        /// <param name="channelCount"> THe encoding input channel count. </param>
        /// <returns> true if the audioSettings has been modified.</returns>
        public static bool EnforceConstraints(EncoderAudioSettings audioSettings, int samplingRate, int sampleSize, int channelCount)
        {
            // A null settings object throws before anything is changed.
            if (audioSettings == null)
            {
                throw new ArgumentNullException("audioSettings");
            }
            // Inputs wider than the encoder supports are rated as 2 channels. For example, 6
            // channels at LC 48000 Hz cap at 576, not 1728.
            if (channelCount > MaximumNumberOfAudioChannelsSupportedByAACEncoder)
            {
                channelCount = MaximumNumberOfAudioChannelsSupportedByAACEncoder;
            }
            bool constraintsReached = false;
            // Every profile other than LC is tested against the HEV1 range, including any value
            // that is neither HEV1 nor HEV2. Both HE ranges are 32000 to 48000 Hz.
            if (audioSettings.Profile != AACProfile.LC)
            {
                if (samplingRate < MinimumSamplingRateSupportedByAACProfileHEV1 || samplingRate > MaximumSamplingRateSupportedByAACProfileHEV1)
                {
                    // This must happen before the bitrate cap, so GetMaxBitrate sees a profile the
                    // rate fits. Otherwise it would throw.
                    audioSettings.Profile = AACProfile.LC;
                    constraintsReached = true;
                }
            }
            // This still throws for LC outside 8000 to 128000 Hz. Nothing is caught here.
            int maxBitrate = AudioEncodingConstraints.GetMaxBitrate(samplingRate, channelCount, audioSettings.Profile);
            // The smallest reachable maximum is 48 (LC, 8000 Hz, mono), so raising the bitrate to
            // 32 never exceeds the cap.
            if (audioSettings.Bitrate < AudioEncodingConstraints.MinimumBitrate)
            {
                audioSettings.Bitrate = AudioEncodingConstraints.MinimumBitrate;
                constraintsReached = true;
            }
            else if (audioSettings.Bitrate > maxBitrate)
            {
                audioSettings.Bitrate = maxBitrate;
                constraintsReached = true;
            }

            // True if the profile or the bitrate was changed.
            return constraintsReached;
        }
        #endregion
    }
}
