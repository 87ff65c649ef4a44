using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace RemoteServer.Tests
{
    public class RemoteServerJobTests
    {
        const string Key = "A1B2C3D4E5F6G7H8J9";

        // bin/<Configuration>/net48 of the test, mapped onto 013's output folder.
        static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../013_PELRAVEL/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        [StructLayout(LayoutKind.Sequential)]
        struct POINT { public int X, Y; }

        [DllImport("libuser32.so")] static extern bool GetCursorPos(out POINT p);
        [DllImport("libuser32.so")] static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XSelectInput(IntPtr display, IntPtr window, IntPtr mask);
        [DllImport("libX11.so.6")] static extern int XSync(IntPtr display, bool discard);
        [DllImport("libX11.so.6")] static extern int XPending(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XNextEvent(IntPtr display, IntPtr xevent);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, IntPtr xevent);

        const int ButtonPress = 4, ButtonRelease = 5, ClientMessage = 33;
        const int ButtonPressMask = 1 << 2, ButtonReleaseMask = 1 << 3;

        /// <summary>An Xvfb display, and RemoteServer.exe started on it under Mono with Key as its user setting.</summary>
        sealed class Server : IDisposable
        {
            readonly Process xvfb, server;
            readonly string home = Path.Combine(Path.GetTempPath(), "rs-" + Guid.NewGuid().ToString("N"));
            internal readonly IntPtr Display;
            readonly StringBuilder output = new StringBuilder();

            internal Server()
            {
                xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1280x1024x24 -nolisten tcp")
                    { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
                xvfb.ErrorDataReceived += (s, e) => { };
                xvfb.BeginErrorReadLine();
                string display = ":" + xvfb.StandardOutput.ReadLine().Trim();
                Environment.SetEnvironmentVariable("DISPLAY", display);
                Display = XOpenDisplay(display);
                Assert.NotEqual(IntPtr.Zero, Display);

                // Mono reads the user-scoped settings from <LocalApplicationData>/<company>/<exe>_Url_<sha1 of code base>/user.config.
                string exe = Path.Combine(ExeDir, "RemoteServer.exe");
                string hash = string.Concat(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(new Uri(exe).AbsoluteUri)).Select(b => b.ToString("x2")));
                string settingsDir = Path.Combine(home, ".local/share/PELRAVEL", "RemoteServer.exe_Url_" + hash);
                Directory.CreateDirectory(settingsDir);
                File.WriteAllText(Path.Combine(settingsDir, "user.config"), "<configuration><userSettings><PELRAVEL.CommandCenter.Properties.Settings>" +
                    "<setting name=\"Key\" serializeAs=\"String\"><value>" + Key + "</value></setting>" +
                    "</PELRAVEL.CommandCenter.Properties.Settings></userSettings></configuration>");

                var psi = new ProcessStartInfo("mono", "RemoteServer.exe")
                    { WorkingDirectory = ExeDir, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
                psi.EnvironmentVariables["DISPLAY"] = display;
                psi.EnvironmentVariables["HOME"] = home;
                psi.EnvironmentVariables.Remove("XDG_DATA_HOME");
                var started = new ManualResetEventSlim();
                server = Process.Start(psi);
                server.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); if (e.Data == "UDP server created.") started.Set(); };
                server.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                server.BeginOutputReadLine();
                server.BeginErrorReadLine();
                if (!started.Wait(TimeSpan.FromSeconds(60)))
                {
                    Dispose();
                    Assert.Fail("server did not start: " + Output);
                }
            }

            internal string Output { get { lock (output) return output.ToString(); } }
            internal Process Process => server;

            internal void Send(string key, string command, string parameter = "")
            {
                using (var udp = new UdpClient())
                {
                    byte[] packet = Encoding.UTF8.GetBytes(key + command + parameter);
                    udp.Send(packet, packet.Length, "127.0.0.1", 26820);
                }
            }

            public void Dispose()
            {
                if (!server.HasExited)
                    server.Kill();
                server.WaitForExit();
                XCloseDisplay(Display);
                Process.Start("sh", "-c \"kill -TERM " + xvfb.Id + "\"").WaitForExit();
                xvfb.WaitForExit();
                Directory.Delete(home, true);
            }
        }

        /// <summary>Pointer button events as the root window sees them: (type, button).</summary>
        sealed class ButtonEvents
        {
            readonly IntPtr display;

            internal ButtonEvents(Server server)
            {
                display = server.Display;
                XSelectInput(display, XDefaultRootWindow(display), (IntPtr)(ButtonPressMask | ButtonReleaseMask));
                XSync(display, false);
            }

            internal List<(int Type, int Button)> Take(int count)
            {
                var events = new List<(int, int)>();
                IntPtr xevent = Marshal.AllocHGlobal(192);
                var watch = Stopwatch.StartNew();
                // Waits for count events, then a little longer for any that should not be there.
                long deadline = count == 0 ? 300 : 10000;
                while (watch.ElapsedMilliseconds < deadline)
                {
                    XSync(display, false);
                    if (XPending(display) == 0) { Thread.Sleep(10); continue; }
                    XNextEvent(display, xevent);
                    int type = Marshal.ReadInt32(xevent, 0);
                    if (type == ButtonPress || type == ButtonRelease)
                        events.Add((type, Marshal.ReadInt32(xevent, 84)));
                    if (events.Count == count)
                        deadline = watch.ElapsedMilliseconds + 300;
                }
                Marshal.FreeHGlobal(xevent);
                return events;
            }
        }

        static POINT Pointer()
        {
            Assert.True(GetCursorPos(out POINT p));
            return p;
        }

        static POINT WaitForPointerMove(POINT from)
        {
            var watch = Stopwatch.StartNew();
            POINT p;
            while ((p = Pointer()).X == from.X && p.Y == from.Y && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(10);
            return p;
        }

        [Fact]
        public void Command1001ClicksTheLeftButton()
        {
            using (var server = new Server())
            {
                var events = new ButtonEvents(server);
                server.Send(Key, "1001");
                Assert.Equal(new[] { (ButtonPress, 1), (ButtonRelease, 1) }, events.Take(2));
            }
        }

        [Fact]
        public void Command1002DoubleClicksTheLeftButton()
        {
            using (var server = new Server())
            {
                var events = new ButtonEvents(server);
                server.Send(Key, "1002");
                Assert.Equal(new[] { (ButtonPress, 1), (ButtonRelease, 1), (ButtonPress, 1), (ButtonRelease, 1) }, events.Take(4));
            }
        }

        [Fact]
        public void Commands1003And1004PressAndReleaseTheLeftButton()
        {
            using (var server = new Server())
            {
                var events = new ButtonEvents(server);
                server.Send(Key, "1003");
                Assert.Equal(new[] { (ButtonPress, 1) }, events.Take(1));
                server.Send(Key, "1004");
                Assert.Equal(new[] { (ButtonRelease, 1) }, events.Take(1));
            }
        }

        [Fact]
        public void Command1005ReleasesTheRightButton()
        {
            using (var server = new Server())
            {
                var events = new ButtonEvents(server);
                mouse_event(0x0008, 0, 0, 0, 0); // the user holds the right button down
                Assert.Equal(new[] { (ButtonPress, 3) }, events.Take(1));
                server.Send(Key, "1005");
                Assert.Equal(new[] { (ButtonRelease, 3) }, events.Take(1));
            }
        }

        [Fact]
        public void Command1006MovesThePointerRelatively()
        {
            using (var server = new Server())
            {
                POINT start = Pointer();
                server.Send(Key, "1006", "10,-20");
                POINT moved = WaitForPointerMove(start);
                Assert.Equal((start.X + 10, start.Y - 20), (moved.X, moved.Y));
            }
        }

        [Fact]
        public void APacketWithAnotherKeyIsIgnored()
        {
            using (var server = new Server())
            {
                var events = new ButtonEvents(server);
                POINT start = Pointer();
                server.Send("A1B2C3D4E5F6G7H8J0", "1006", "300,300");
                server.Send("A1B2C3D4E5F6G7H8J0", "1003");
                server.Send(Key, "1006", "1,1");
                POINT moved = WaitForPointerMove(start);
                Assert.Equal((start.X + 1, start.Y + 1), (moved.X, moved.Y));
                Assert.Empty(events.Take(0));
            }
        }

        [Fact]
        public void ClosingTheFormStopsTheServerAndEndsTheProcess()
        {
            using (var server = new Server())
            {
                IntPtr display = server.Display, window = IntPtr.Zero;
                XQueryTree(display, XDefaultRootWindow(display), out _, out _, out IntPtr children, out int count);
                for (int i = 0; i < count && window == IntPtr.Zero; i++)
                {
                    IntPtr child = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                    if (XFetchName(display, child, out IntPtr name) != 0)
                    {
                        if (Marshal.PtrToStringAnsi(name) == "PELRAVEL Command Center Remote Server")
                            window = child;
                        XFree(name);
                    }
                }
                XFree(children);
                Assert.NotEqual(IntPtr.Zero, window);

                // What the window manager sends when the user closes the window.
                IntPtr xevent = Marshal.AllocHGlobal(192);
                for (int i = 0; i < 192; i += 8)
                    Marshal.WriteInt64(xevent, i, 0);
                Marshal.WriteInt32(xevent, 0, ClientMessage);
                Marshal.WriteIntPtr(xevent, 32, window);
                Marshal.WriteIntPtr(xevent, 40, XInternAtom(display, "WM_PROTOCOLS", false));
                Marshal.WriteInt32(xevent, 48, 32);
                Marshal.WriteIntPtr(xevent, 56, XInternAtom(display, "WM_DELETE_WINDOW", false));
                XSendEvent(display, window, false, IntPtr.Zero, xevent);
                XSync(display, false);
                Marshal.FreeHGlobal(xevent);

                Assert.True(server.Process.WaitForExit(20000), "process still runs: " + server.Output);
                using (var udp = new UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Any, 26820)))
                {
                    // the port is free again
                }
            }
        }
    }
}
