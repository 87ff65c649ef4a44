using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Device.Tests
{
    [Collection("Start")]
    public class StartTests
    {
        /// <summary>Job 1: the daemon starts on the board, says it is ready and runs until SIGTERM.</summary>
        [Fact]
        public void DaemonStartsAndRunsUntilSigterm()
        {
            using (var daemon = new Daemon())
            {
                Assert.Equal(daemon.Process.Id.ToString(), File.ReadAllText(daemon.PidFile));
                Assert.Contains("[Device/InitAsync] Done", daemon.Output);
                Assert.Contains("session open", daemon.State);
                Assert.Equal("==== Main Menu =====", daemon.Lcd[0]);

                Thread.Sleep(2000);
                Assert.False(daemon.Process.HasExited, daemon.Output);
                Assert.True(daemon.Stop(), "The daemon did not stop on SIGTERM:\n" + daemon.Output);
            }
        }
    }
}
