using System.Collections.Concurrent;
using System.Diagnostics;
using Xunit;

namespace DeviceTest.Tests
{
    /// <summary>
    /// DeviceTest (001) as README starts it, with its share given as its argument, on the file server stand-in
    /// (stubs/cifs on its PATH), which offers the shares kept under $QUALETRO_ROOT/srv/smb.
    /// </summary>
    public class DeviceTestJobTests : IDisposable
    {
        static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../001_DeviceTest/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));
        const string Share = "//127.0.0.1/public";
        readonly string root = Path.Combine(Path.GetTempPath(), "devicetest-" + Guid.NewGuid().ToString("N"));
        readonly string localPath;
        Process process;

        public DeviceTestJobTests()
        {
            localPath = Path.Combine(root, "media/0");
            Directory.CreateDirectory(localPath);
            Directory.CreateDirectory(Path.Combine(root, "srv/smb/127.0.0.1/public"));
            File.WriteAllText(Path.Combine(root, "srv/smb/127.0.0.1/public.users"), "guest:\nalice:secret\n");
            // 005's program, where the appliance installs it.
            string install = Path.Combine(root, "usr/local/QUALETRO");
            Directory.CreateDirectory(install);
            File.WriteAllText(Path.Combine(install, "GetDriveInfo"), "#!/bin/sh\nexec mono \""
                + Path.GetFullPath(Path.Combine(ExeDir, "../../../../005_GetDriveInfo/bin/Debug/net48/GetDriveInfo.exe")) + "\" \"$@\"\n");
            Process.Start("chmod", "+x " + Path.Combine(install, "GetDriveInfo")).WaitForExit();
        }

        /// <summary>The first two lines the program prints for its share, started with these user and password.</summary>
        List<string> FirstCycles(string user, string password)
        {
            var lines = new BlockingCollection<string>();
            var startInfo = new ProcessStartInfo("mono", $"DeviceTest.exe {Share},{localPath},{user},{password}")
            {
                WorkingDirectory = ExeDir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = root;
            startInfo.EnvironmentVariables["PATH"] = Path.GetFullPath(Path.Combine(ExeDir, "../../../../stubs/cifs")) + ":" + startInfo.EnvironmentVariables["PATH"];
            process = Process.Start(startInfo);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
            process.BeginOutputReadLine();

            var cycles = new List<string>();
            var clock = Stopwatch.StartNew();
            while (cycles.Count < 2 && clock.Elapsed < TimeSpan.FromSeconds(120))
            {
                if (lines.TryTake(out string line, 500) && line.StartsWith("[C#"))
                    cycles.Add(line);
            }
            Assert.Equal(2, cycles.Count);
            Assert.False(process.HasExited);
            return cycles;
        }

        [Fact]
        public void ShareIsMountedAndItsFreeSpaceRead()
        {
            var cycles = FirstCycles("guest", "");
            Assert.Equal($"[C#0 H#0] Mounting {Share} on {localPath} was a success. Will try to fetch data on next cycle.", cycles[0]);
            Assert.Matches($@"^\[C#1 H#0\] Fetching drive info from {Share} with local path {localPath} was a success\. There is \d+\.\d\d% of free space on the drive\.", cycles[1]);
        }

        [Fact]
        public void ShareRefusingThePasswordIsTriedAgainEachCycle()
        {
            var cycles = FirstCycles("alice", "wrong");
            Assert.StartsWith($"[C#0 H#0] Mounting {Share} on {localPath} failed on attempt #1 with result = RecorderAuthenticationPermissionDenied", cycles[0]);
            Assert.StartsWith($"[C#1 H#0] Mounting {Share} on {localPath} failed on attempt #2 with result = RecorderAuthenticationPermissionDenied", cycles[1]);
        }

        public void Dispose()
        {
            if (process != null)
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit(10000);
                process.Dispose();
            }
            Process.Start("umount", localPath).WaitForExit();
            Directory.Delete(root, true);
        }
    }
}
