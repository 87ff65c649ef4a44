/*
 * Builds the default module graph for a decoder device. Each SDI output gets a chain from an RTSP
 * network receiver through an AV decoder into video, audio and ancillary outputs on that port. A
 * microphone capture is added when the front end has one, and every analog audio output gets an
 * output module. The input list is never read, so no input captures are created.
 */
using QUALETRO.Types;
using Utilities.Device;
using Utilities.Internal.Shared;

namespace QUALETRO.Device;

internal static class DefaultFlexibleDecoderPipeline
{
    /// <summary>
    /// The logger is obtained for the DefaultFlexiblePipeline type, so its entries appear under
    /// that name.
    /// </summary>
    private static readonly Log4netExt Log = new Log4netExt( log4net.LogManager.GetLogger( typeof( DefaultFlexiblePipeline ) ) );

    /// <summary>
    /// The decoder default has no video or analog input captures. Each SDI output gets a decode
    /// chain that includes an ancillary output.
    /// </summary>
    public static Pipeline Create( InputInformation[] inputInformations, OutputInformation[] outputInformations, LowLevelFrontEnd lowLevelFrontEnd )
    {
        // A null local address leads to the random dotted quad built below.
        string ip = IPAddressHelper.LocalIP?.ToString();

        // If local machine does not have a valid IP address then just use a random one..
        if ( ip is null )
        {
            Random r = new Random( DateTime.Now.Millisecond );
            string rndip = string.Empty;
            for ( int i = 0; i < 4; i++ )
            {
                // Each octet is r.Next(254)+1, i.e. 1..254; seeding from the current millisecond
                // allows at most 1000 distinct addresses.
                rndip += ( r.Next( 254 ) + 1 ).ToString();

                if ( i < 3 )
                {
                    rndip += ".";
                }
            }

            ip = rndip;
        }

        Pipeline pipeline = new Pipeline();

        // One chain is built per SDI output; with no SDI outputs the pipeline holds only the
        // microphone and analog audio modules.
        foreach ( var info in outputInformations.Where( i => i.Type == ConnectorsType.Sdi ) )
        {
            int portIndex = info.PortIndex;

            var netReceiver = new QUALETRO.Types.Decoder.NetReceiver<Types.Decoder.NetReceiverSettingsRTSP>();
            // Every receiver gets the same name, Guid.Empty in "N" format.
            netReceiver.FriendlyName = Guid.Empty.ToString("N");
            netReceiver.Settings.UserAction = UserAction.Start;
            var av = new QUALETRO.Types.Decoder.AVDecoder();
            var vsource = new QUALETRO.Types.Decoder.VideoSource();
            var asource = new QUALETRO.Types.Decoder.AudioSource();
            var localVideoOut = new QUALETRO.Types.Decoder.LocalVideoOut { PortIndex = portIndex };
            localVideoOut.Settings.ModeOperation = Types.Decoder.VideoOutModeOperation.UseExplicitVideoParameters;
            localVideoOut.Settings.ForcedVideoOutMode = "1080p60";
            localVideoOut.Settings.UserAction = UserAction.Start;
            var localaudioOut = new QUALETRO.Types.Decoder.LocalAudioOut { PortIndex = portIndex };
            // The ancillary output shares the port index but is set to UserAction.Stop, unlike the
            // started video output.
            var localAncillaryOut = new QUALETRO.Types.Decoder.LocalAncillaryOut { PortIndex = portIndex };
            localAncillaryOut.Settings.UserAction = UserAction.Stop;

            pipeline.Modules.AddRange( new List<IModule>() { netReceiver, av, vsource, asource, localVideoOut, localaudioOut, localAncillaryOut } );
            pipeline.Connect( netReceiver, av );
            pipeline.Connect( av, vsource );
            pipeline.Connect( av, asource );
            // The decoder feeds three consumers: the video source, the audio source and, directly,
            // the ancillary output.
            pipeline.Connect( av, localAncillaryOut );
            pipeline.Connect( vsource, localVideoOut );
            pipeline.Connect( asource, localaudioOut );
        }

        if ( lowLevelFrontEnd.HasMicrophoneInput )
        {
            MicrophoneCapture microphoneCapture = new MicrophoneCapture { PortIndex = lowLevelFrontEnd.MicrophoneInputPortIndex };

            // An empty format list gives Unknown; otherwise the first supported format is used.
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

        int firstAnalogAudioOut = 0;
        // No analog audio output is skipped here; e.g. ports 3, 5 and 7 give three modules.
        foreach ( OutputInformation info in outputInformations.Where( info => info.Type == ConnectorsType.AnalogAudio ) )
        {
            AnalogAudioOutput analogAudioOutput = new AnalogAudioOutput { PortIndex = info.PortIndex };
            pipeline.Modules.Add( analogAudioOutput );

            firstAnalogAudioOut += 1;
        }

        return pipeline;
    }
}
