using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Utilities.Device;

namespace QUALETRO.Device.Remoting.Utils
{
    /// <summary>
    /// This class is meant to be used by the Device and the DeviceClient so they are using the same constants to handshake and
    /// know when the device is ready.
    /// The device creates a file containing its pid and a "remoting ready" file once the remoting stack for IRemoteDeviceServer
    /// object is correctly initialized. The client waits for this file and once it sees it, it checks it can create a proxy to
    /// the server and method calls to the IRemoteDeviceServer. If the method call fails, the client continues to wait until it
    /// times out (connection timeout from the base service client; see IDeviceClient implementation such as MgmtDeviceClient).
    /// If the method call to the IRemoteDeviceServer succeeds, the remoting stack is initialized on the client side.
    /// </summary>
    public static class InitHandShake
    {
        // In the temporary folder, beside the IPC channel's socket (/tmp unless $TMPDIR says otherwise).
        public static readonly string DevicePidFilePath = Path.Combine(Path.GetTempPath(), "Device_pid");
        public static readonly string DeviceRemotingReadyFilePathFormat = Path.Combine(Path.GetTempPath(), "DeviceRemotingReady.{0}");
        const int Delay = 100; // The unit is ms

        /// <summary>
        /// Call before CreateRemotingReadyFile, because clients read this pid to find the matching
        /// ready file name.
        /// </summary>
        public static void CreatePidFile()
        {
            // Create the file that contains the Device pid
            File.WriteAllText(DevicePidFilePath, Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture));
        }

        public static void CreateRemotingReadyFile()
        {
            // Create a file that will let the client know that the remoting stack is initialized.
            // When this file is created, the client can successfully call the IRemoteDeviceServer methods.
            File.Create(string.Format(DeviceRemotingReadyFilePathFormat, Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Completes only once the pid file names a running process and that process's ready file
        /// exists. A pid file left by a dead process is ignored, and the loop polls again until a
        /// new one appears. Cancellation ends any wait by throwing.
        /// </summary>
        public static async Task WaitForDeviceReadyAsync(CancellationToken cancelToken)
        {
            bool retry = false;
            var data = string.Empty;
            do
            {
                while (!File.Exists(DevicePidFilePath))
                    await Task.Delay(Delay, cancelToken).ConfigureAwait(false);

                data = File.ReadAllText(DevicePidFilePath);

                // The pid file is read back as a decimal integer. This matches the
                // invariant-culture format that CreatePidFile writes.
                if (DeviceHelper.IsProcessRunning(int.Parse(data)))
                {
                    retry = false;
                    // The ready file name is built from the same pid text, so a ready file left by
                    // an earlier process never matches.
                    string file = string.Format(DeviceRemotingReadyFilePathFormat, data);
                    while (!File.Exists(file))
                        await Task.Delay(Delay, cancelToken).ConfigureAwait(false);
                }
                else
                {
                    retry = true;
                    await Task.Delay(Delay, cancelToken).ConfigureAwait(false);
                }
            } while (!cancelToken.IsCancellationRequested && retry);

            // The loop can also stop because the token was cancelled. This call turns that case
            // into an OperationCanceledException instead of a normal return.
            cancelToken.ThrowIfCancellationRequested();
        }
    }
}
