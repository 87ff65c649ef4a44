/*
 * Pairs a parameterless StartMonitor call with a settable IsDockerApplyRunning flag.
 */
namespace CommandCenter.Services
{
    public interface INetInsightCredsService
    {
        public void StartMonitor();

        public bool IsDockerApplyRunning { get; set; }
    }
}
