/*
 * Keeps a cached Context in step with another one using per-section marks: a section is copied
 * only when the source's mark for it is higher than the cache's. UpdateFrom pulls newer sections
 * into a cache and resets the cache first when the source's boot mark is higher.
 * UpdateFromAndFillResponse bumps the cache's marks for sections that changed, then builds a
 * response holding only the sections newer than the requester's marks.
 */
using System;
using QUALETRO.Types.Decoder.ContextDetails;
using QUALETRO.Types.Extensions;

namespace QUALETRO.Types.Decoder.Extensions;

public static class ContextExtensions
{
    public static void UpdateFrom(this Context cache, Context source)
    {
        if (cache.MarkMap == null)
        {
            cache.MarkMap = new MarkMap();
        }

        // Reset has to run before any mark is copied, because it replaces MarkMap; once the marks
        // are cleared, every section the source has marked above zero is copied.
        if (cache.NeedUpdate(source, MarkMap.GeneralBootMarkKey))
        {
            cache.Reset();
        }

        foreach (var markName in new [] { MarkMap.GeneralBootMarkKey, MarkMap.GeneralUserAccountMarkKey, })
        {
            if (cache.NeedUpdate(source, markName))
            {
                // NeedUpdate returned true, so the source mark exists here; the ?? 0 only
                // satisfies the nullable type.
                cache.SetMark(markName, source.GetMark(markName) ?? 0);
            }
        }

        UpdateSection(MarkMap.StaticInformationKey,
            () =>
            {
                EnsureInformation(() =>
                {
                    cache.Info.StaticInformation =
                        source.Info.StaticInformation.DeepCloneInferred();
                });
            });

        UpdateSection(MarkMap.InformationVersionsKey,
            () =>
            {
                EnsureInformation(() =>
                {
                    cache.Info.InformationVersions =
                        source.Info.InformationVersions.DeepCloneInferred();
                });
            });

        UpdateSection(MarkMap.GenericInformationKey,
            () =>
            {
                EnsureInformation(() =>
                {
                    cache.Info.GenericInformation =
                        source.Info.GenericInformation.DeepCloneInferred();
                });
            });

        UpdateSection(MarkMap.PipelineInformationKey,
            () =>
            {
                EnsureInformation(() =>
                {
                    cache.Info.PipelineInformation =
                        source.Info.PipelineInformation.DeepCloneInferred();
                });
            });

        UpdateSection(MarkMap.StreamInformationKey,
            () =>
            {
                EnsureInformation(() =>
                {
                    cache.Info.StreamsInformation =
                        source.Info.StreamsInformation.DeepCloneInferred();
                });
            });

        UpdateSection(MarkMap.SettingsKey,
            () =>
            {
                cache.Settings =
                    source.Settings.DeepCloneInferred();
            });

        UpdateSection(MarkMap.StatisticsKey,
            () =>
            {
                cache.Statistics =
                    source.Statistics.DeepCloneInferred();
            });

        // Creates cache.Info on demand, so an information section can be assigned even to a cache
        // that was just reset.
        void EnsureInformation(Action action)
        {
            if (cache.Info == null)
            {
                cache.Info = new ContextDetails.Information();
            }

            action();
        }

        void UpdateSection(string markName, Action action)
        {
            if (cache.NeedUpdate(source, markName))
            {
                // NeedUpdate is false whenever the source lacks this mark, so a value exists here;
                // the mark is set before the section itself is copied.
                cache.SetMark(markName, source.GetMark(markName)!.Value);
                action();
            }
        }
    }

    public static Context UpdateFromAndFillResponse(this Context cache,
        Context source, MarkMap requestMarkMap)
    {
        // A null source section leaves the ?. chain null, so the comparison with false fails and
        // the cache keeps its section; cache.Info must be non-null whenever the source has a
        // section. Example: a changed section with cache mark 4 moves the mark to 5.
        if (source.Info?.StaticInformation?.Equals(cache.Info.StaticInformation) == false)
        {
            cache.IncMark(MarkMap.StaticInformationKey);
            cache.Info.StaticInformation = source.Info.StaticInformation.DeepCloneInferred();
        }

        if (source.Info?.InformationVersions?.Equals(cache.Info.InformationVersions) == false)
        {
            cache.IncMark(MarkMap.InformationVersionsKey);
            cache.Info.InformationVersions = source.Info.InformationVersions.DeepCloneInferred();
        }

        if (source.Info?.GenericInformation?.Equals(cache.Info.GenericInformation) == false)
        {
            cache.IncMark(MarkMap.GenericInformationKey);
            cache.Info.GenericInformation = source.Info.GenericInformation.DeepCloneInferred();
        }

        if (source.Info?.PipelineInformation?.Equals(cache.Info.PipelineInformation) == false)
        {
            cache.IncMark(MarkMap.PipelineInformationKey);
            cache.Info.PipelineInformation = source.Info.PipelineInformation.DeepCloneInferred();
        }

        if (source.Info?.StreamsInformation?.Equals(cache.Info.StreamsInformation) == false)
        {
            cache.IncMark(MarkMap.StreamInformationKey);
            cache.Info.StreamsInformation = source.Info.StreamsInformation.DeepCloneInferred();
        }

        if (source.Settings?.Equals(cache.Settings) == false)
        {
            cache.IncMark(MarkMap.SettingsKey);
            cache.Settings = source.Settings.DeepCloneInferred();
        }

        if (source.Statistics?.Equals(cache.Statistics) == false)
        {
            cache.IncMark(MarkMap.StatisticsKey);
            cache.Statistics = source.Statistics.DeepCloneInferred();
        }

        // UpdateFrom then fills the response with each section whose cache mark is above the
        // requested one. For example, a requested Settings mark of 2 against a cache mark of 3
        // includes Settings, equal marks leave it out, and a higher cache boot mark resets the
        // response so every marked section is included.
        var requestContext = new Context {MarkMap = requestMarkMap.DeepCloneInferred()!};
        requestContext.UpdateFrom(cache);

        return requestContext;
    }

    public static bool NeedUpdate(this Context cache, Context source, string markName)
    {
        // A missing cache mark counts as 0, while a missing source mark makes the lifted
        // comparison false. Example: a source mark of 5 with no cache mark gives 5 > 0, which is
        // true.
        var cacheMark = cache.GetMark(markName) ?? 0;
        return source.GetMark(markName) > cacheMark;
    }

    public static ulong? GetMark(this Context instance, string markName)
    {
        var markMap = instance.MarkMap;
        // Requires MarkMap to be non-null; an absent key gives null, not 0.
        return markMap.TryGetValue(markName, out var mark) ? mark : (ulong?)null;
    }

    public static void Reset(this Context instance)
    {
        instance.MarkMap = new MarkMap();
        instance.Info = null;
        instance.Settings = null;
        // Clears NewLogs along with the section data, leaving the instance with no marks at all.
        instance.NewLogs = null;
        instance.Statistics = null;
    }

    public static void SetMark(this Context instance, string markName, ulong value)
    {
        instance.MarkMap[markName] = value;
    }

    public static void IncMark(this Context instance, string markName)
    {
        // An absent mark counts as 0, so the first increment stores 1.
        instance.MarkMap[markName] = (instance.GetMark(markName) ?? 0) + 1;
    }
}
