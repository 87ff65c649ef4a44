using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

namespace DeviceTest.Tests
{
    /// <summary>
    /// DeviceTest (001) as README starts it, with its share given as its argument, on the file server stand-in
    /// (stubs/cifs on its PATH), which offers the shares kept under $QUALETRO_ROOT/srv/smb, each served by its own
    /// process while mounted.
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

        BlockingCollection<string> lines;
        Stopwatch clock;

        /// <summary>Starts the program with its share and these user and password.</summary>
        void Start(string user, string password)
        {
            lines = new BlockingCollection<string>();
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
            clock = Stopwatch.StartNew();
        }

        /// <summary>The next line the program prints for its share, without its "[C#cycle H#0] " prefix.</summary>
        string NextLine()
        {
            while (clock.Elapsed < TimeSpan.FromSeconds(60))
            {
                if (lines.TryTake(out string line, 500) && line.StartsWith("[C#"))
                    return Regex.Replace(line, @"^\[C#\d+ H#0\] ", "");
            }
            throw new TimeoutException("DeviceTest printed nothing more for its share within a minute.");
        }

        [Fact]
        public void ShareIsReadUntilItsHostGoesDownThenUnmountedAndMountedAgain()
        {
            Start("guest", "");
            string mounted = $"Mounting {Share} on {localPath} was a success. Will try to fetch data on next cycle.";
            string read = $@"^Fetching drive info from {Share} with local path {localPath} was a success\. There is \d+\.\d\d% of free space on the drive\.";
            Assert.Equal(mounted, NextLine());
            Assert.Matches(read, NextLine());

            // The host goes down: its server process is killed, the share stays mounted and every read on it fails.
            Process.Start("pkill", $"-KILL -f \"unionfs.*{root}/srv/smb/127.0.0.1/\"").WaitForExit();
            string line;
            while (Regex.IsMatch(line = NextLine(), read))
            {
            }
            for (int attempt = 1; attempt <= 5; attempt++, line = NextLine())
                Assert.StartsWith($"Fetching drive info from {Share} with local path {localPath} failed on attempt #{attempt} with result = -1.", line);
            Assert.Equal($"Unmounting {localPath} was a success. Will try to mount on next cycle.", line);
            Assert.Equal(mounted, NextLine());
            Assert.Matches(read, NextLine());
        }

        [Fact]
        public void ShareRefusingThePasswordIsTriedAgainEachCycle()
        {
            Start("alice", "wrong");
            Assert.StartsWith($"Mounting {Share} on {localPath} failed on attempt #1 with result = RecorderAuthenticationPermissionDenied", NextLine());
            Assert.StartsWith($"Mounting {Share} on {localPath} failed on attempt #2 with result = RecorderAuthenticationPermissionDenied", NextLine());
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
