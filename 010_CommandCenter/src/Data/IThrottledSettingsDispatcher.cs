using System.Threading.Tasks;
using QUALETRO.Types;

namespace CommandCenter.Data
{
    /// <summary>
    /// Sends one request to the device; the dispatcher calls it for the newest request only.
    /// </summary>
    public delegate Task<Result> SettingsRequestDelegate(object request);

    public interface IThrottledSettingsDispatcher
    {
        SettingsRequestDelegate SettingsRequestDelegate { get; set; }

        Task<bool> Set(object request);
    }
}
