using QUALETRO.Types;
using Xunit;

namespace Types.Tests;

public class HLSLadderTests
{
    [Fact]
    public void LadderSpreadsPresetsAndScalesBitRate()
    {
        var levels = HLSLadderLevelsHelper.GetLadderLevels(4, new Size { Width = 1920, Height = 1080 }, 5000, false);

        Assert.Equal(new[] { "1920x1080", "1280x720", "960x540", "256x144" },
            levels.Select(l => $"{l.LadderVideoSize.Width}x{l.LadderVideoSize.Height}"));
        Assert.Equal(new[] { 5000, 3000, 2000, 1000 }, levels.Select(l => l.VideoBitRate));
        Assert.Equal(new[] { 0, 1, 2, 3 }, levels.Select(l => l.LadderIndex));
    }

    [Fact]
    public void StandardLadderKeepsAspectAndFillsLongLadders()
    {
        Assert.Equal(new[] { "1600x1200", "1280x960" },
            HLSLadderLevelsHelper.BuildLadderSizes(2, new Size { Width = 1600, Height = 1200 }).Select(s => $"{s.Width}x{s.Height}"));
        Assert.Equal(new[] { "3840x2160", "1920x1080", "1280x720", "960x540", "640x360", "416x234", "256x144" },
            HLSLadderLevelsHelper.BuildLadderSizes(7, new Size { Width = 3840, Height = 2160 }).Select(s => $"{s.Width}x{s.Height}"));
    }

    [Fact]
    public void NonStandardSourceHalvesAreaAndPadsWithLastSize()
    {
        var sizes = HLSLadderLevelsHelper.BuildLadderSizes(8, new Size { Width = 1000, Height = 500 });

        Assert.Equal(new[] { "1000x500", "720x368", "512x272", "368x208", "272x160", "208x128", "208x128", "208x128" }, sizes.Select(s => $"{s.Width}x{s.Height}"));
    }

    [Fact]
    public void InterlacedSourceGetsMinimumRateAndIndexIsChecked()
    {
        var level = HLSLadderLevelsHelper.GetLadderLevel(3, 4, new Size { Width = 1920, Height = 1080 }, 5000, true);

        Assert.Equal(2000, level.VideoBitRate);
        Assert.Throws<ArgumentOutOfRangeException>(() =>
            HLSLadderLevelsHelper.GetLadderLevel(4, 4, new Size { Width = 1920, Height = 1080 }, 5000, false));
    }
}
