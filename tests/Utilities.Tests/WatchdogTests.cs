using System.Net.Sockets;
using System.Text;
using Mono.Unix;
using Utilities.Device;
using Xunit;

namespace Utilities.Tests
{
    public class WatchdogTests
    {
        [Fact]
        public void AStepPastItsDeadlineMakesTheProcessDeadUntilStartUpCompletes()
        {
            var init = new WatchdogProcessInit();
            init.StartStep(TimeSpan.FromSeconds(10));
            Assert.True(init.IsAlive);

            init.StartStep(TimeSpan.FromMilliseconds(50));
            Thread.Sleep(200);
            Assert.False(init.IsAlive);

            // A new step gives new time; completing start-up ends the step limits.
            init.StartStep(TimeSpan.FromSeconds(10));
            Assert.True(init.IsAlive);
            init.StartStep(TimeSpan.Zero);
            Thread.Sleep(50);
            init.Complete();
            Assert.True(init.InitCompleted);
            Assert.True(init.IsAlive);
        }

        [Fact]
        public void RunTellsTheServiceManagerReadyFeedsTheWatchdogOnlyWhileAliveAndStopsOnTheToken()
        {
            string socketPath = Path.Combine(Path.GetTempPath(), "wd-" + Guid.NewGuid().ToString("N") + ".sock");
            string oldNotifySocket = Environment.GetEnvironmentVariable("NOTIFY_SOCKET");
            using (var serviceManager = new Socket(AddressFamily.Unix, SocketType.Dgram, ProtocolType.Unspecified))
            {
                serviceManager.Bind(new UnixEndPoint(socketPath));
                serviceManager.ReceiveTimeout = 5000;
                Environment.SetEnvironmentVariable("NOTIFY_SOCKET", socketPath);
                Environment.SetEnvironmentVariable("WATCHDOG_USEC", "200000");
                try
                {
                    bool alive = false;
                    using (var cancel = new CancellationTokenSource())
                    using (var listener = new WatchdogListener(() => alive))
                    {
                        bool stoppingCalled = false;
                        var run = Task.Run(() => listener.Run(cancel.Token, () => stoppingCalled = true));

                        Assert.Equal("READY=1", Receive(serviceManager));
                        // Not alive: nothing is sent for a few watchdog periods.
                        serviceManager.ReceiveTimeout = 600;
                        Assert.Throws<SocketException>(() => Receive(serviceManager));

                        alive = true;
                        serviceManager.ReceiveTimeout = 5000;
                        Assert.Equal("WATCHDOG=1", Receive(serviceManager));

                        cancel.Cancel();
                        Assert.True(run.Wait(5000));
                        Assert.True(stoppingCalled);
                        string last;
                        do
                        {
                            last = Receive(serviceManager);
                        } while (last == "WATCHDOG=1");
                        Assert.Equal("STOPPING=1", last);
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("NOTIFY_SOCKET", oldNotifySocket);
                    Environment.SetEnvironmentVariable("WATCHDOG_USEC", null);
                    File.Delete(socketPath);
                }
            }
        }

        private static string Receive(Socket socket)
        {
            var buffer = new byte[256];
            int length = socket.Receive(buffer);
            return Encoding.UTF8.GetString(buffer, 0, length);
        }
    }
}
