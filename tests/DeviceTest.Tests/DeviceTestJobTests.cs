using System.Collections.Concurrent;
using System.Diagnostics;
using Xunit;

namespace DeviceTest.Tests
{
    /// <summary>
    /// DeviceTest (001) as its Main runs it, on a share given as its argument whose host no name service knows
    /// (.invalid), so every cycle takes the mount's failure path at once, whatever the machine's kernel and
    /// network allow, and the program tries again on the next one.
    /// </summary>
    public class DeviceTestJobTests
    {
        static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../001_DeviceTest/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        [Fact]
        public void ShareThatCannotMountIsTriedAgainEachCycle()
        {
            string localPath = Path.Combine(Path.GetTempPath(), "devicetest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(localPath);
            const string share = "//devicetest-no-such-host.invalid/share";
            var lines = new BlockingCollection<string>();
            var startInfo = new ProcessStartInfo("mono", $"DeviceTest.exe {share},{localPath},guest,")
            {
                WorkingDirectory = ExeDir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            var process = Process.Start(startInfo);
            try
            {
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
                process.BeginOutputReadLine();

                var attempts = new List<string>();
                var clock = Stopwatch.StartNew();
                while (attempts.Count < 2 && clock.Elapsed < TimeSpan.FromSeconds(120))
                {
                    if (lines.TryTake(out string line, 500) && line.StartsWith("[C#"))
                        attempts.Add(line);
                }

                Assert.Equal(2, attempts.Count);
                Assert.StartsWith($"[C#0 H#0] Mounting {share} on {localPath} failed on attempt #1 with result = ", attempts[0]);
                Assert.StartsWith($"[C#1 H#0] Mounting {share} on {localPath} failed on attempt #2 with result = ", attempts[1]);
                Assert.False(process.HasExited);
            }
            finally
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit(10000);
                process.Dispose();
                Directory.Delete(localPath);
            }
        }
    }
}
