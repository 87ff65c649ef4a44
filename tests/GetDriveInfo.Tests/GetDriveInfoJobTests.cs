using System.Diagnostics;
using Xunit;

namespace GetDriveInfo.Tests
{
    public class GetDriveInfoJobTests
    {
        // bin/<Configuration>/net48 of the test, mapped onto 005's output folder.
        static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../005_GetDriveInfo/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        static (string Out, string Err) Run(string program, params string[] args)
        {
            var psi = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false, WorkingDirectory = ExeDir
            };
            using var p = Process.Start(psi);
            string output = p.StandardOutput.ReadToEnd(), error = p.StandardError.ReadToEnd();
            p.WaitForExit();
            return (output.Trim(), error.Trim());
        }

        [Fact]
        public void PrintsTheSizesOfTheFolderDrive()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var sizes = Run("mono", Path.Combine(ExeDir, "GetDriveInfo.exe"), folder).Out.Split(' ').Select(ulong.Parse).ToArray();
                // stat -f: fundamental block size, total blocks, free blocks, blocks free for unprivileged users
                var fs = Run("stat", "-f", "-c", "%S %b %f %a", folder).Out.Split(' ').Select(ulong.Parse).ToArray();
                Assert.Equal(3, sizes.Length);
                Assert.Equal(fs[0] * fs[1], sizes[0]);
                Assert.InRange(sizes[1], 0UL, sizes[2]);
                Assert.InRange(sizes[2], 0UL, sizes[0]);
            }
            finally
            {
                Directory.Delete(folder);
            }
        }

        [Fact]
        public void ReportsErrnoForAMissingPath()
        {
            var result = Run("mono", Path.Combine(ExeDir, "GetDriveInfo.exe"), "/no/such/path/" + Guid.NewGuid());
            Assert.Equal("", result.Out);
            Assert.Equal("FAIL: errno 2", result.Err);
        }
    }
}
