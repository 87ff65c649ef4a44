/*
 * Builds one media Pipeline that describes the device's default encode/decode layout from the
 * input and output descriptions and the front-end capabilities. Each SDI output gets a complete
 * playback chain: an RTSP receiver feeds a decoder, and the decoder's video and audio sources
 * drive the local video and audio outputs on that port. Each input that supports both audio and
 * video gets a video capture and an audio capture, which are not connected to anything. Analog
 * audio inputs, an optional microphone and analog audio outputs are then added as standalone
 * modules, and the assembled pipeline goes back to the caller.
 */
#region Preamble

#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using QUALETRO.Types;
using QUALETRO.Types.Decoder;

using Utilities.Device;
using Utilities.Internal.Shared;

#endregion

#endregion Preamble

namespace QUALETRO.Device
{
    internal static class DefaultFlexibleEncDecPipeline
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(DefaultFlexiblePipeline)));

        /// <summary>
        /// Modules are added in a fixed order: SDI playback chains, then A/V captures, then analog
        /// audio captures, then the microphone, then analog audio outputs. Connect is called only
        /// for the SDI chains. An empty array or index list adds nothing for its group.
        /// </summary>
        public static Pipeline Create(
            InputInformation[] inputInformations,
            OutputInformation[] outputInformations,
            LowLevelFrontEnd lowLevelFrontEnd)
        {
            // Retrieve local IP
            string localIP = IPAddressHelper.LocalIP?.ToString();
            if (localIP == null)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                localIP = string.Empty;
                for (int j = 0; j < 4; j++)
                {
                    localIP += (random.Next(254) + 1).ToString();
                    if (j < 3)
                        localIP += ".";
                }
            }

            Pipeline pipeline = new Pipeline();

            // Each matching output gets its own six modules, so two SDI outputs yield twelve
            // modules in two independent chains.
            foreach (OutputInformation outputInfo in outputInformations.Where(i => i.Type == ConnectorsType.Sdi))
            {
                int portIndex = outputInfo.PortIndex;

                NetReceiver<NetReceiverSettingsRTSP> rtspReceiver = new NetReceiver<NetReceiverSettingsRTSP>();
                // Every receiver built here gets the same friendly name: the empty Guid formatted
                // without hyphens.
                rtspReceiver.FriendlyName = Guid.Empty.ToString("N");
                rtspReceiver.Settings.UserAction = UserAction.Start;

                AVDecoder decoder = new AVDecoder();
                VideoSource videoSource = new VideoSource();
                AudioSource audioSource = new AudioSource();
                LocalVideoOut localVideoOut = new LocalVideoOut();
                localVideoOut.PortIndex = portIndex;
                // The output does not follow the decoded stream's format; it uses the explicit
                // mode set on the next line.
                localVideoOut.Settings.ModeOperation = VideoOutModeOperation.UseExplicitVideoParameters;
                localVideoOut.Settings.ForcedVideoOutMode = "1080p60";
                localVideoOut.Settings.UserAction = UserAction.Start;
                LocalAudioOut localAudioOut = new LocalAudioOut();
                localAudioOut.PortIndex = portIndex;

                pipeline.Modules.AddRange(new List<IModule>()
                {
                    rtspReceiver,
                    decoder,
                    videoSource,
                    audioSource,
                    localVideoOut,
                    localAudioOut
                });

                // The decoder fans out to two branches: receiver to decoder to video source to
                // video out, and decoder to audio source to audio out.
                pipeline.Connect(rtspReceiver, decoder);
                pipeline.Connect(decoder, videoSource);
                pipeline.Connect(decoder, audioSource);
                pipeline.Connect(videoSource, localVideoOut);
                pipeline.Connect(audioSource, localAudioOut);
            }

            // HasFlag requires every bit of AudioAndVideo to be set, so video-only and audio-only
            // inputs are skipped.
            foreach (InputInformation inputInfo in inputInformations.Where(i => i.AVSupport.HasFlag(AVCombination.AudioAndVideo)))
            {
                int portIndex = inputInfo.PortIndex;

                VideoCapture videoCapture = new VideoCapture() { PortIndex = portIndex };
                videoCapture.Settings.UserAction = UserAction.Start;
                videoCapture.Settings.PixelFormat = PixelFormat.YUV422_8bits;

                AudioCapture audioCapture = new AudioCapture() { PortIndex = portIndex };
                audioCapture.Settings.UserAction = UserAction.Start;

                // The captures are only registered in the pipeline; no Connect call links them to
                // other modules.
                pipeline.Modules.AddRange(new List<IModule>()
                {
                    videoCapture,
                    audioCapture
                });
            }

            // Adds one analog audio capture per index the front end reports. Unlike the captures
            // above, these get no UserAction.Start setting here.
            foreach (int portIndex in lowLevelFrontEnd.AnalogAudioInputPortIndices)
            {
                AnalogAudioCapture aaec = new AnalogAudioCapture()
                {
                    PortIndex = portIndex
                };

                pipeline.Modules.Add(aaec);
            }

            if (lowLevelFrontEnd.HasMicrophoneInput == true)
            {
                MicrophoneCapture micCapture = new MicrophoneCapture()
                {
                    PortIndex = lowLevelFrontEnd.MicrophoneInputPortIndex
                };

                // With no supported formats, the sampling format is Unknown. Otherwise the first
                // listed format, converted by ToManaged, is used, so the order of that list picks
                // the default.
                if (lowLevelFrontEnd.SupportedMicrophoneCaptureFormats.Length == 0)
                {
                    micCapture.Settings.SamplingFormat = AudioSamplingFormat.Unknown;
                }
                else
                {
                    micCapture.Settings.SamplingFormat = lowLevelFrontEnd.SupportedMicrophoneCaptureFormats[0].ToManaged();
                }

                pipeline.Modules.Add(micCapture);
            }

            int outputPortIdx = 0;
            // Adds one output module per analog audio connector, at that connector's own port
            // index.
            foreach (OutputInformation outputInfo in outputInformations.Where(info => info.Type == ConnectorsType.AnalogAudio))
            {
                AnalogAudioOutput aao = new AnalogAudioOutput() { PortIndex = outputInfo.PortIndex };
                pipeline.Modules.Add(aao);

                outputPortIdx++;
            }

            return pipeline;
        }
    }
}
