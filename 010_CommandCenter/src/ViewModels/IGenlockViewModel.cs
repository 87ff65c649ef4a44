/*
 * Exposes a genlock on/off flag and its BlackBurstResolution source.
 */
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface IGenlockViewModel : IBaseViewModel
    {
        bool IsGenlockEnabled { get; set; }
        BlackBurstResolution GenlockSource { get; set; }
    }
}
