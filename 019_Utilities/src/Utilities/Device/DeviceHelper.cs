using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Utilities.Device
{
    /// <summary>
    /// Runs the device's external programs and scripts.
    /// </summary>
    public static class DeviceHelper
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(DeviceHelper)));

        /// <summary>
        /// Runs the program, waits for it and returns its exit code.
        /// </summary>
        public static int ExecuteProcess(string command, string arguments)
        {
            return ExecuteProcess(command, arguments, ProcessStartType.Synchronous);
        }

        /// <summary>
        /// Runs the program as <paramref name="startType"/> says and returns its exit code, or 0
        /// when it was only started.
        /// </summary>
        public static int ExecuteProcess(string command, string arguments, ProcessStartType startType)
        {
            return ExecuteProcess(command, arguments, startType, out _, false, out _);
        }

        /// <summary>
        /// Runs the program, waits for it and returns its exit code with what it wrote. Error
        /// output is read only when <paramref name="redirectStandardError"/> is true, else it
        /// goes to this process's error output and <paramref name="standardError"/> is empty.
        /// </summary>
        public static int ExecuteProcess(string command, string arguments, ProcessStartType startType,
            out string standardOutput, bool redirectStandardError, out string standardError, bool logOutput = false)
        {
            ExecuteProcess(command, arguments, startType, out standardOutput, redirectStandardError, out standardError,
                Timeout.InfiniteTimeSpan, out int exitCode, logOutput);
            return exitCode;
        }

        /// <summary>
        /// As above, but waits at most <paramref name="timeout"/>: returns false and kills the
        /// program when it has not ended by then (exit code -1), true otherwise.
        /// </summary>
        public static bool ExecuteProcess(string command, string arguments, ProcessStartType startType,
            out string standardOutput, bool redirectStandardError, out string standardError,
            TimeSpan timeout, out int exitCode, bool logOutput = false)
        {
            standardOutput = string.Empty;
            standardError = string.Empty;
            exitCode = 0;

            var startInfo = CreateStartInfo(command, arguments, startType);
            Log.Debug($"Running {startInfo.FileName} {startInfo.Arguments}");

            if (startType == ProcessStartType.Async)
            {
                Process.Start(startInfo)?.Dispose();
                return true;
            }

            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = redirectStandardError;
            using (var process = Process.Start(startInfo))
            {
                Task<string> outputReader = process.StandardOutput.ReadToEndAsync();
                Task<string> errorReader = redirectStandardError
                    ? process.StandardError.ReadToEndAsync()
                    : Task.FromResult(string.Empty);

                if (!process.WaitForExit(timeout == Timeout.InfiniteTimeSpan ? -1 : (int)timeout.TotalMilliseconds))
                {
                    try
                    {
                        process.Kill();
                    }
                    catch (InvalidOperationException)
                    {
                        // It ended in the meantime.
                    }
                    exitCode = -1;
                    Log.Warn($"{startInfo.FileName} {startInfo.Arguments} did not end within {timeout}.");
                    return false;
                }

                process.WaitForExit();
                standardOutput = outputReader.Result;
                standardError = errorReader.Result;
                exitCode = process.ExitCode;
            }

            if (logOutput)
                Log.Debug($"{command} exited with {exitCode}; output: {standardOutput} {standardError}");
            return true;
        }

        /// <summary>
        /// True while a process with this id runs.
        /// </summary>
        public static bool IsProcessRunning(int processId)
        {
            try
            {
                using (var process = Process.GetProcessById(processId))
                {
                    return !process.HasExited;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// The accounts the device authorizes, each with its roles. The host that keeps the user
        /// repository hands it in; without one the device authorizes no account.
        /// </summary>
        public static Func<IDictionary<string, List<string>>> AuthorizedAccounts { get; set; }

        public static Dictionary<string, List<string>> GetRolesByAuthorizedAccount()
        {
            return new Dictionary<string, List<string>>(AuthorizedAccounts?.Invoke() ?? new Dictionary<string, List<string>>());
        }

        private static ProcessStartInfo CreateStartInfo(string command, string arguments, ProcessStartType startType)
        {
            string fileName = command;
            string commandLine = arguments ?? string.Empty;

            if (startType == ProcessStartType.BASH
                || (startType == ProcessStartType.Sudo && Environment.UserName != "root"))
            {
                fileName = startType == ProcessStartType.BASH ? "/bin/bash" : "sudo";
                commandLine = command + " " + commandLine;
            }

            return new ProcessStartInfo(fileName, commandLine)
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
        }
    }
}
