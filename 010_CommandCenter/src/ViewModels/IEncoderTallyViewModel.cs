/*
 * Declares the tally contract for an encoder view-model: an enable flag for each of four inputs
 * and eight outputs, a live flag, remote and callback addresses, a tally mode and four
 * asynchronous operations that each return a Result.
 */
using System.Threading.Tasks;
using CommandCenter.Data;
using CommandCenter.ViewModels;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface IEncoderTallyViewModel : IBaseViewModel
    {
        bool Input1Enabled { get; set; }
        bool Input2Enabled { get; set; }
        bool Input3Enabled { get; set; }
        bool Input4Enabled { get; set; }
        bool Output1Enabled { get; set; }
        bool Output2Enabled { get; set; }
        bool Output3Enabled { get; set; }
        bool Output4Enabled { get; set; }
        bool Output5Enabled { get; set; }
        bool Output6Enabled { get; set; }
        bool Output7Enabled { get; set; }
        bool Output8Enabled { get; set; }
        bool IsLiveEnabled { get; set; }
        string RemoteAddress { get; set; }
        string CallbackAddress { get; set; }
        bool IsPaired { get; }
        TallyMode SelectedTallyMode { get; set; }

        /// <summary>
        /// Each operation is awaited and reports through its Result, so callers check that value
        /// rather than relying on the enable flags.
        /// </summary>
        Task<Result> RegisterTally();
        Task<Result> UnregisterTally();
        Task<Result> EnableLiveMode();
        Task<Result> DisableLiveMode();
    }
}
