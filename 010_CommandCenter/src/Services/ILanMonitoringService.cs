/*
 * Exposes one parameterless Start call that returns nothing and has no matching stop.
 */
namespace CommandCenter.Services
{
    public interface ILanMonitoringService
    {
        public void Start();
    }
}
