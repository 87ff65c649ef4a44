using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using Xunit;

namespace Types.Tests;

public class LocalVideoOutHelperTests
{
    [Fact]
    public void ResolutionNamesRoundTripThroughVideoParameters()
    {
        var parameters = LocalVideoOutHelper.GetVideoParameterFromString("1080i29");

        Assert.Equal(1080, parameters.Mode.FrameSize.Height);
        Assert.True(parameters.Mode.IsInterlaced);
        Assert.Equal("1080i29", LocalVideoOutHelper.GetStringFromVideoParameter(parameters));
        // A copy, as received over the API, is recognised by value.
        Assert.Equal("1080i29", LocalVideoOutHelper.GetStringFromVideoParameter(parameters.DeepClone() as VideoParameters));
        Assert.Equal("1080p60", LocalVideoOutHelper.GetStringFromVideoParameter(null));
        Assert.Equal("4Kp59", LocalVideoOutHelper.GetStringFromNetClientInfo(new VideoMode
        {
            FrameSize = new Size { Width = 4096, Height = 2160 },
            FrameRate = new FrameRate { Numerator = 5934, Denominator = 99 }
        }));
    }

    [Fact]
    public void ResolutionFollowsGenlockRateFamily()
    {
        Assert.Equal("1080p50", LocalVideoOutHelper.FindNeareastMatchingResolution("1080p59", 25));
        Assert.Equal("720p59", LocalVideoOutHelper.FindNeareastMatchingResolution("720p60", 29));
        Assert.Equal("2160p24", LocalVideoOutHelper.FindNeareastMatchingResolution("2160p23", 60));
    }

    [Fact]
    public void TimingsAndGenlockRateKeepTheFormat()
    {
        Assert.Equal(74250, LocalVideoOutHelper.GetVideoParameterFromString("720p25").PixelClock);
        Assert.Equal(296703, LocalVideoOutHelper.GetVideoParameterFromString("2160p23").PixelClock);
        Assert.Equal("2160p50", LocalVideoOutHelper.FindNeareastMatchingResolution("2160p60", 50));
    }

    [Fact]
    public void OnlySupportedInputResolutionsValidate()
    {
        Assert.True(LocalVideoOutHelper.ValidateInputResolution("1080i25"));
        Assert.True(LocalVideoOutHelper.ValidateInputResolution("720p59"));
        Assert.False(LocalVideoOutHelper.ValidateInputResolution("720p30"));
        Assert.False(LocalVideoOutHelper.ValidateInputResolution(null));
    }
}
