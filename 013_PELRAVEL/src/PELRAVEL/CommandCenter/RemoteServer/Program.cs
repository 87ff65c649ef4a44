using System;
using System.Windows.Forms;
using System.Threading;

namespace PELRAVEL.CommandCenter.RemoteServer
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            { 
                bool singleton;
                // Holding the named mutex until Run returns makes a second launch see singleton
                // false and exit silently.
                using (Mutex mutex = new Mutex(true, "PELRAVELCommandCenterRemoteServer", out singleton))
                {
                    if (singleton)
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        PELRAVELCommandCenterRemoteServer mainForm = new PELRAVELCommandCenterRemoteServer();
                        // Attached before Run so UI-thread exceptions reach the form.
                        Application.ThreadException += new ThreadExceptionEventHandler(mainForm.UnhandledExceptionHandler);
                        Application.Run(mainForm);
                    }
                }
            }
        }
    }
}
