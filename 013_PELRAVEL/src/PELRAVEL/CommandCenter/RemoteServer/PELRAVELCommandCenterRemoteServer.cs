using System;
using System.Threading;
using System.Windows.Forms;

namespace PELRAVEL.CommandCenter.RemoteServer
{
    /// <summary>
    /// Hidden main form: it runs the UDP remote server while the application runs.
    /// </summary>
    public partial class PELRAVELCommandCenterRemoteServer : Form
    {
        public PELRAVELCommandCenterRemoteServer()
        {
            InitializeComponent();
        }

        private void PELRAVELCommandCenterRemoteServer_Load(object sender, EventArgs e)
        {
            Class_UDP_Server.Start();
        }

        private void PELRAVELCommandCenterRemoteServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The receive loop runs on a foreground thread, so the process only ends once the server is stopped.
            Class_UDP_Server.Stop();
        }

        internal void UnhandledExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            MCCRSLogger.LogMessage(e.Exception.ToString());
        }
    }
}
