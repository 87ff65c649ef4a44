using System.Diagnostics;
using Utilities.Device;
using Xunit;

namespace Utilities.Tests
{
    public class DeviceHelperTests
    {
        [Fact]
        public void ExecuteProcessReturnsTheExitCodeAndWhatTheProgramWrote()
        {
            int exitCode = DeviceHelper.ExecuteProcess("sh", "-c \"echo out; echo err >&2; exit 3\"",
                ProcessStartType.Synchronous, out string output, true, out string error);

            Assert.Equal(3, exitCode);
            Assert.Equal("out\n", output);
            Assert.Equal("err\n", error);
        }

        [Fact]
        public void BashRunsAScriptWithItsArguments()
        {
            string script = Path.GetTempFileName();
            File.WriteAllText(script, "echo \"$1-$2\"\nexit 4\n");
            try
            {
                int exitCode = DeviceHelper.ExecuteProcess(script, "a b", ProcessStartType.BASH, out string output, false, out string error);
                Assert.Equal(4, exitCode);
                Assert.Equal("a-b\n", output);
                Assert.Equal(string.Empty, error);
            }
            finally
            {
                File.Delete(script);
            }
        }

        [Fact]
        public void AProgramPastTheTimeoutIsKilledAndReportedAsNotFinished()
        {
            var clock = Stopwatch.StartNew();
            bool finished = DeviceHelper.ExecuteProcess("sleep", "10", ProcessStartType.Synchronous, out _, true, out _,
                TimeSpan.FromMilliseconds(300), out int exitCode);

            Assert.False(finished);
            Assert.Equal(-1, exitCode);
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(5));
        }
    }
}
