/*
 * Builds a default Pipeline from the device's input and output descriptions. Each input that
 * supports both audio and video gets its own chain of capture, processing, encoding and RTSP
 * streaming modules. The streamer's ports and multicast addresses are derived from the port index
 * and the local IP address. Analog audio inputs, an optional microphone and analog audio outputs
 * each add a single module that is not connected to anything. Each call returns a new pipeline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUALETRO.Types;
using Utilities.Device;
using Utilities.Internal.Shared;


namespace QUALETRO.Device
{
    static class DefaultFlexiblePipeline
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));


        public static Pipeline Create(InputInformation[] inputInformations,
                                      OutputInformation[] outputInformations,
                                      LowLevelFrontEnd lowLevelFrontEnd)
        {
            // If no local IP is known, a random dotted address is made instead, so the multicast
            // addresses below still get two final parts. Each part is random.Next(254) + 1, which
            // lies in 1..254.
            string localIpString = IPAddressHelper.LocalIP?.ToString();
            if (localIpString == null)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                string str = String.Empty;
                for (int i = 0; i < 4; i++)
                {
                    str += random.Next(254) + 1;
                    if (i < 3)
                    {
                        str += ".";
                    }
                }
                localIpString = str;
            }

            Pipeline pipeline = new Pipeline();

            // HasFlag is true only when every bit of AudioAndVideo is set, so inputs with only
            // audio or only video get no chain.
            foreach (InputInformation inputInformation in inputInformations.Where(i => i.AVSupport.HasFlag(AVCombination.AudioAndVideo)))
            {
                int portIndex = inputInformation.PortIndex;

                VideoCapture videoCapture = new VideoCapture { PortIndex = portIndex };
                videoCapture.Settings.UserAction = UserAction.Start;
                AudioCapture audioCapture = new AudioCapture { PortIndex = portIndex };
                audioCapture.Settings.UserAction = UserAction.Start;

                VideoProcessorSource videoProcessor = new VideoProcessorSource {Settings = { SynchronizationGroupID = 0 }};
                AudioProcessorSource audioProcessor = new AudioProcessorSource();

                AVProcessor avProcessor = new AVProcessor();

                Encoder encoder = new Encoder();

                Streamer<RTSPSettings> rtspStreamer = new Streamer<RTSPSettings>();
                // Each input gets its own block of six ports, so the blocks never overlap. For
                // example, port index 2 gives base port 15012 and suffix "S3".
                rtspStreamer.Settings.BasePort = 15000 + portIndex * 6;
                rtspStreamer.Settings.PathSuffix = "S" + (portIndex + 1);
                // The last two parts of the multicast addresses default to "20" and "10". If the
                // local string parses as IPv6, they come from b[1] and b[0], cut to their low 8
                // bits. Otherwise they are the third and fourth parts of a four-part dotted
                // string.
                ushort[] b = new ushort[8];
                string ipV6Byte2 = "20";
                string ipV6Byte1 = "10";
                if (IPAddressStringHelper.TryGetIPv6AddressBytes(localIpString, b))
                {
                    ipV6Byte2 = ((byte)b[1]).ToString();
                    ipV6Byte1 = ((byte)b[0]).ToString();
                }
                else
                {
                    String[] localIpArray = localIpString.Split(new[] {'.'});
                    if (localIpArray.Length == 4)
                    {
                        ipV6Byte2 = localIpArray[2];
                        ipV6Byte1 = localIpArray[3];
                    }
                }
                rtspStreamer.Settings.MulticastAddress = "239." + portIndex + "." + ipV6Byte2 + "." + ipV6Byte1;
                rtspStreamer.Settings.IPv6MulticastAddress = "ff05::" + portIndex + ":" + ipV6Byte2 + ":" + ipV6Byte1;

                rtspStreamer.Settings.FriendlyName = "RTSP, on port " + rtspStreamer.Settings.BasePort;

                // All seven modules are added to the pipeline before Connect is called on them.
                pipeline.Modules.AddRange(new List<IModule>
                {
                    videoCapture, audioCapture,
                    videoProcessor, audioProcessor, avProcessor, encoder,
                    rtspStreamer
                });

                // The video and audio chains join at avProcessor, which alone feeds the encoder
                // and then the streamer.
                pipeline.Connect(videoCapture, videoProcessor);
                pipeline.Connect(videoProcessor, avProcessor);

                pipeline.Connect(audioCapture, audioProcessor);
                pipeline.Connect(audioProcessor, avProcessor);

                pipeline.Connect(avProcessor, encoder);
                pipeline.Connect(encoder, rtspStreamer);
            }

            foreach (int analogAudioInputPortIndex in lowLevelFrontEnd.AnalogAudioInputPortIndices)
            {
                AnalogAudioCapture analogAudioCapture = new AnalogAudioCapture { PortIndex = analogAudioInputPortIndex };
                pipeline.Modules.Add(analogAudioCapture);
            }

            if (lowLevelFrontEnd.HasMicrophoneInput)
            {
                MicrophoneCapture microphoneCapture = new MicrophoneCapture {PortIndex = lowLevelFrontEnd.MicrophoneInputPortIndex};
                // Takes the first supported microphone format, or Unknown when the list is null
                // or empty.
                microphoneCapture.Settings.SamplingFormat = lowLevelFrontEnd.SupportedMicrophoneCaptureFormats?.Select(f => (AudioSamplingFormat?)f.ToManaged()).FirstOrDefault() ?? AudioSamplingFormat.Unknown;

                pipeline.Modules.Add(microphoneCapture);
            }

            // Only AnalogAudioOutputInformation entries whose AudioOutputType is Analog get an
            // output module.
            foreach (OutputInformation outputInformation in outputInformations.OfType<AnalogAudioOutputInformation>().Where(info => info.AudioOutputType == AudioSignalType.Analog))
            {
                AnalogAudioOutput analogAudioOutput = new AnalogAudioOutput { PortIndex = outputInformation.PortIndex };
                pipeline.Modules.Add(analogAudioOutput);
            }
            
            return pipeline;
        }
    }
}
