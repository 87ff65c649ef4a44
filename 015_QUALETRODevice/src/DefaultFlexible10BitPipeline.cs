/*
 * Builds the default module graph for a 10-bit capture device from its port lists and front-end
 * capabilities. Every input that carries both audio and video gets video and audio captures. Each
 * SDI output gets a network-receive and decode chain. Analog audio inputs and the microphone, if
 * present, get capture modules. Every analog audio output except the first gets an output module.
 */
using QUALETRO.Types;
using Utilities.Device;
using Utilities.Internal.Shared;

namespace QUALETRO.Device;

internal static class DefaultFlexible10BitPipeline
{
    private static readonly Log4netExt Log = new Log4netExt( log4net.LogManager.GetLogger( typeof( DefaultFlexiblePipeline ) ) );

    public static Pipeline Create( InputInformation[] inputInformations, OutputInformation[] outputInformations, LowLevelFrontEnd lowLevelFrontEnd )
    {
        // A null local address sends control into the random fallback below.
        string ip = IPAddressHelper.LocalIP?.ToString();

        // If local machine does not have a valid IP address then just use a random one..
        if ( ip is null )
        {
            // The seed is the current millisecond, so there are at most 1000 seeds, and two calls
            // in the same millisecond produce the same address.
            Random r = new Random( DateTime.Now.Millisecond );
            string rndip = string.Empty;
            for ( int i = 0; i < 4; i++ )
            {
                rndip += ( r.Next( 254 ) + 1 ).ToString();

                // A dot follows only the first three octets, giving four dotted parts.
                if ( i < 3 )
                {
                    rndip += ".";
                }
            }

            ip = rndip;
        }

        Pipeline pipeline = new Pipeline();

        // HasFlag needs every bit of AudioAndVideo, so audio-only or video-only inputs get no
        // captures.
        foreach ( InputInformation info in inputInformations.Where( i => i.AVSupport.HasFlag( AVCombination.AudioAndVideo ) ) )
        {
            int portIndex = info.PortIndex;

            // The video and audio captures share the input's port index and both start; video is
            // captured as 10-bit YUV 4:2:2.
            VideoCapture videoCapture = new VideoCapture { PortIndex = portIndex };
            videoCapture.Settings.UserAction = UserAction.Start;
            videoCapture.Settings.PixelFormat = PixelFormat.YUV422_10bits;

            AudioCapture audioCapture = new AudioCapture { PortIndex = portIndex };
            audioCapture.Settings.UserAction = UserAction.Start;

            pipeline.Modules.AddRange( new List<IModule>() { videoCapture, audioCapture } );
        }

        // Each SDI output gets a decode chain. The network receiver feeds the AV decoder, which
        // splits into video and audio sources that drive that port's local outputs.
        foreach ( OutputInformation info in outputInformations.Where( i => i.Type == ConnectorsType.Sdi ) )
        {
            int portIndex = info.PortIndex;

            // Every receiver is named from Guid.Empty in "N" format, so all SDI chains share the
            // same receiver name.
            var netReceiver = new QUALETRO.Types.Decoder.NetReceiver<Types.Decoder.NetReceiverSettingsRTSP> { FriendlyName = Guid.Empty.ToString( "N" ) };
            netReceiver.Settings.UserAction = UserAction.Start;
            var av = new QUALETRO.Types.Decoder.AVDecoder();
            var vsource = new QUALETRO.Types.Decoder.VideoSource();
            var asource = new QUALETRO.Types.Decoder.AudioSource();
            var localVideoOut = new QUALETRO.Types.Decoder.LocalVideoOut { PortIndex = portIndex };
            // Explicit parameters are used for the video output, with the mode string set to
            // 1080p60 on the next line.
            localVideoOut.Settings.ModeOperation = Types.Decoder.VideoOutModeOperation.UseExplicitVideoParameters;
            localVideoOut.Settings.ForcedVideoOutMode = "1080p60";
            localVideoOut.Settings.UserAction = UserAction.Start;
            // The audio output takes the SDI port index; no UserAction is set on it here.
            var localaudioOut = new QUALETRO.Types.Decoder.LocalAudioOut { PortIndex = portIndex };

            // Modules are added before they are connected. Data flows from the receiver to the
            // decoder, then through the video and audio sources to the local outputs.
            pipeline.Modules.AddRange( new List<IModule>() { netReceiver, av, vsource, asource, localVideoOut, localaudioOut } );
            pipeline.Connect( netReceiver, av );
            pipeline.Connect( av, vsource );
            pipeline.Connect( av, asource );
            pipeline.Connect( vsource, localVideoOut );
            pipeline.Connect( asource, localaudioOut );
        }

        // One started analog audio capture is added per index the front end reports.
        foreach ( int index in lowLevelFrontEnd.AnalogAudioInputPortIndices )
        {
            AnalogAudioCapture analogAudioCapture = new AnalogAudioCapture { PortIndex = index };
            analogAudioCapture.Settings.UserAction = UserAction.Start;
            pipeline.Modules.Add( analogAudioCapture );
        }

        if ( lowLevelFrontEnd.HasMicrophoneInput )
        {
            MicrophoneCapture microphoneCapture = new MicrophoneCapture { PortIndex = lowLevelFrontEnd.MicrophoneInputPortIndex };

            // With no reported formats the sampling format is Unknown; otherwise the first listed
            // format is converted with ToManaged.
            if ( lowLevelFrontEnd.SupportedMicrophoneCaptureFormats.Length == 0 )
            {
                // no preference
                microphoneCapture.Settings.SamplingFormat = AudioSamplingFormat.Unknown;
            }
            else
            {
                microphoneCapture.Settings.SamplingFormat = lowLevelFrontEnd.SupportedMicrophoneCaptureFormats[ 0 ].ToManaged();
            }

            pipeline.Modules.Add( microphoneCapture );
        }

        // This counts the analog audio outputs already seen, so it is zero only on the first
        // iteration.
        int firstAnalogAudioOut = 0;
        foreach ( OutputInformation info in outputInformations.Where( info => info.Type == ConnectorsType.AnalogAudio ) )
        {
            // The first analog audio output in array order is skipped; e.g. outputs on ports 3, 5
            // and 7 give modules for 5 and 7 only.
            if ( firstAnalogAudioOut != 0 )
            {
                AnalogAudioOutput analogAudioOutput = new AnalogAudioOutput { PortIndex = info.PortIndex };
                pipeline.Modules.Add( analogAudioOutput );
            }

            firstAnalogAudioOut += 1;
        }

        return pipeline;
    }
}
