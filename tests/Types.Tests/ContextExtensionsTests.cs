using QUALETRO.Types.Decoder;
using QUALETRO.Types.Decoder.ContextDetails;
using QUALETRO.Types.Decoder.Extensions;
using Xunit;

namespace Types.Tests;

public class ContextExtensionsTests
{
    private static Context Source(ulong bootMark, ulong infoMark, ulong settingsMark, string serial, string name) => new Context
    {
        MarkMap = new MarkMap
        {
            [MarkMap.GeneralBootMarkKey] = bootMark,
            [MarkMap.StaticInformationKey] = infoMark,
            [MarkMap.SettingsKey] = settingsMark,
        },
        Info = new Information { StaticInformation = new StaticInformation { SerialNumber = serial } },
        Settings = new Settings { FriendlyName = name },
    };

    [Fact]
    public void OnlySectionsWithNewerMarksAreCopied()
    {
        var cache = new Context();
        var source = Source(1, 1, 1, "A1", "first");
        cache.UpdateFrom(source);

        Assert.Equal("A1", cache.Info.StaticInformation.SerialNumber);
        Assert.NotSame(source.Settings, cache.Settings);

        // Settings advanced, static information did not: only settings follow the source.
        var next = Source(1, 1, 2, "B2", "second");
        cache.UpdateFrom(next);

        Assert.Equal("A1", cache.Info.StaticInformation.SerialNumber);
        Assert.Equal("second", cache.Settings.FriendlyName);
        Assert.Equal(2UL, cache.GetMark(MarkMap.SettingsKey));
    }

    [Fact]
    public void NewBootMarkResetsTheCache()
    {
        var cache = new Context();
        cache.UpdateFrom(Source(1, 5, 5, "A1", "first"));

        // After a reboot the device counts its marks from the start again.
        var rebooted = Source(2, 1, 0, "B2", "second");
        cache.UpdateFrom(rebooted);

        Assert.Equal("B2", cache.Info.StaticInformation.SerialNumber);
        Assert.Null(cache.Settings);
        Assert.Equal(2UL, cache.GetMark(MarkMap.GeneralBootMarkKey));
    }

    [Fact]
    public void ResponseHoldsOnlySectionsNewerThanTheRequest()
    {
        var cache = new Context { MarkMap = new MarkMap(), Info = new Information() };
        cache.UpdateFromAndFillResponse(Source(0, 0, 0, "A1", "first"), new MarkMap());

        var response = cache.UpdateFromAndFillResponse(Source(0, 0, 0, "A1", "second"),
            new MarkMap { [MarkMap.StaticInformationKey] = 1, [MarkMap.SettingsKey] = 1 });

        Assert.Equal(2UL, cache.GetMark(MarkMap.SettingsKey));
        Assert.Equal("second", response.Settings.FriendlyName);
        Assert.Null(response.Info);
    }
}
