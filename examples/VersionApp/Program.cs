// Example: the update check of VersionApp against a loopback stand-in of the update server.
// Run it under X (e.g. xvfb-run -a mono VersionAppExample.exe); it answers the Yes/No question with Yes itself.
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using VersionApp;

namespace VersionAppExample
{
    static class Program
    {
        const string AppName = "Command Center";
        const string KeyName = @"SOFTWARE\PELRAVEL\CommandCenter";

        static int Main()
        {
            // The update files land in the current folder under the Windows-style names of the update check.
            string work = Path.Combine(Path.GetTempPath(), "VersionAppExample-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            Environment.CurrentDirectory = work;
            Directory.CreateDirectory(Path.Combine("PELRAVEL", "Command Center Update"));
            // Mono keeps HKEY_LOCAL_MACHINE in /etc/mono/registry unless MONO_REGISTRY_PATH names another folder.
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(work, "registry"));

            byte[] installer = Encoding.ASCII.GetBytes("stand-in installer 1.0.0.2");
            var server = new UpdateServerStandIn(new Dictionary<string, byte[]>
            {
                ["http://updates.example/autobios/DataBase/Config/LU_LMU.xml"] = Encoding.UTF8.GetBytes(
                    "<LU_LMU><Item><Name>" + AppName + "</Name><Version>1.0.0.2</Version><Size>26</Size><WebPath>CommandCenter</WebPath></Item></LU_LMU>"),
                ["http://updates.example/autobios/DVD/UTILITY/PELRAVEL/CommandCenter/SUtility.exe"] = installer,
            });
            // The fixed host name is reached through the proxy setting, as http_proxy would do.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);

            // The installed version, as the installer leaves it in the registry.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
                key.SetValue("AppVersion", "1.0.0.1");

            var setup = new ManualResetEventSlim();
            var check = new CheckApp(AppName, KeyName);
            check.OnSetup += () => setup.Set();
            check.Run();

            // The user's answer to "A new Command Center version ... Install now?": Yes.
            Form shown = null;
            for (int i = 0; i < 600 && shown == null && !setup.IsSet; i++)
            {
                Thread.Sleep(100);
                shown = Application.OpenForms.Cast<Form>().FirstOrDefault();
            }
            if (shown != null && shown.Text != "PELRAVEL Command Center")
            {
                Console.WriteLine("the update check showed an error box (under Mono run with MONO_IOMAP=all)");
                Environment.Exit(1);
            }
            if (shown != null)
            {
                Console.WriteLine("question shown, answered Yes");
                shown.Invoke(new Action(() => shown.DialogResult = DialogResult.Yes));
            }

            bool raised = setup.Wait(TimeSpan.FromSeconds(60));
            Console.WriteLine("OnSetup raised: " + raised + ", installer: " + Path.GetFullPath(Path.Combine("PELRAVEL", "Command Center Update", "SUtility.exe")));
            return raised ? 0 : 1;
        }
    }
}
