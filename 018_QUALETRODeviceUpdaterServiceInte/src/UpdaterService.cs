using QUALETRO.Types;
using ServiceStack;

namespace QUALETRO.Device.Updater.ServiceInterface
{
    /// <summary>
    /// The updater's web services.
    /// </summary>
    public class UpdaterService : Service
    {
        /// <summary>
        /// Simple command to test whether the web server is up and running.
        /// </summary>
        public object Get(AliveRequest request)
        {
            return new Result();
        }
    }
}
