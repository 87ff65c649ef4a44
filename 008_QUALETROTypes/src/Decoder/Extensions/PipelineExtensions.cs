/*
 * Finds a pipeline's first PipelineSettings module, or returns null when it has none.
 */
namespace QUALETRO.Types.Decoder.Extensions;

public static class PipelineExtensions
{
    public static PipelineSettings? Settings(this Pipeline pipeline) =>
        pipeline.Modules.FirstOrDefault(p => p is PipelineSettings) as PipelineSettings;
}
