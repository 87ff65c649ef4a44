using QUALETRO.Types;
using Xunit;

namespace Types.Tests;

public class PipelineTests
{
    // Capture -> processor source -> processor -> encoder -> streamer, built the way the device
    // builds its pipelines: add the modules, then connect them from source to sink.
    private static (Pipeline pipeline, VideoCapture capture, Encoder encoder) BuildEncodePipeline()
    {
        var pipeline = new Pipeline();
        var capture = new VideoCapture { PortIndex = 0 };
        var videoSource = new VideoProcessorSource();
        var audioCapture = new AudioCapture { PortIndex = 0 };
        var audioSource = new AudioProcessorSource();
        var processor = new AVProcessor();
        var encoder = new Encoder();
        var streamer = new Streamer<RTSPSettings>();
        pipeline.Modules.AddRange(new IModule[] { capture, videoSource, audioCapture, audioSource, processor, encoder, streamer });
        pipeline.Connect(capture, videoSource);
        pipeline.Connect(audioCapture, audioSource);
        pipeline.Connect(videoSource, processor);
        pipeline.Connect(audioSource, processor);
        pipeline.Connect(processor, encoder);
        pipeline.Connect(encoder, streamer);
        return (pipeline, capture, encoder);
    }

    [Fact]
    public void ConnectedEncodePipelineHasNoViolations()
    {
        var (pipeline, _, _) = BuildEncodePipeline();

        Assert.Empty(pipeline.Validate());
    }

    [Fact]
    public void BrokenPipelineReportsEachRule()
    {
        var (pipeline, capture, encoder) = BuildEncodePipeline();
        pipeline.DisconnectAndRemove(encoder.Outs[0]);
        capture.Settings.PixelFormat = PixelFormat.YUV400_8bits;

        var rules = pipeline.Validate().Select(v => v.Rule).ToList();

        Assert.Contains(PipelineRule.NeedsRecorderOrStreamer, rules);
        Assert.Contains(PipelineRule.VideoCapturePixelFormatAllowed, rules);
    }

    [Fact]
    public void EightBitEncoderSubsystemBlocksOtherPixelFormats()
    {
        var (pipeline, capture, _) = BuildEncodePipeline();
        capture.Settings.PixelFormat = PixelFormat.YUV422_10bits;

        Assert.Empty(pipeline.Validate());
        Assert.Contains(pipeline.Validate((uint)UnitSubSystemID.MonarchEdgeEncoder8Bit),
            v => v.Rule == PipelineRule.ModuleBlockedBySubSystemID);
    }

    [Fact]
    public void ConnectRefusesSecondAudioSourceAndDisallowedLinks()
    {
        var (pipeline, _, encoder) = BuildEncodePipeline();
        var processor = (AVProcessor)encoder.In;
        var secondAudio = new AudioProcessorSource();
        pipeline.Modules.Add(secondAudio);

        Assert.Throws<InvalidOperationException>(() => pipeline.Connect(secondAudio, processor));
        Assert.ThrowsAny<ArgumentException>(() => pipeline.Connect(encoder, processor));
    }
}
