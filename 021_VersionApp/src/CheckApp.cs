/*
 * Checks in the background whether a newer build of one application is listed in a downloaded XML
 * catalogue and, if the user agrees, downloads its installer. The constructor reads the installed
 * version from the registry. Run starts a worker thread only when a network is available. That
 * thread first fetches the catalogue to a fixed path under the system drive, then has
 * CheckAndSetup parse that same file, so the download must succeed first. OnSetup is raised on
 * that worker thread once the installer has been saved.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Net;

namespace VersionApp
{
    public class CheckApp
    {
        public delegate void delegateOnSetup();
        public event delegateOnSetup OnSetup;

        private string _appName;
        private string _keyName;
        private string _version;
        /// <summary>
        /// Drive root derived from the Windows folder by removing "WINDOWS", e.g. "C:\WINDOWS"
        /// gives "C:\", to which every update path here is appended.
        /// </summary>
        private string strWindir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows).Replace("WINDOWS", "");

        public CheckApp(string appName, string keyName)
        {
            _appName = appName;
            _keyName = keyName;
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(keyName);

            if(reg == null)
                throw new ArgumentException("找不到登錄檔的Key Name!");
            // A missing AppVersion value yields an empty string rather than an error, while a
            // missing key throws above.
            _version = (string)reg.GetValue("AppVersion", "");
        }

        public void Run()
        {
            if(NetworkInterface.GetIsNetworkAvailable())
            {
                Thread thread = new Thread(new ThreadStart(() =>
                {
                    // Network errors end the check silently; any other failure is shown to the
                    // user in a message box.
                    try
                    {
                        if(DownloadXml())
                        {
                            CheckAndSetup();
                        }
                    }
                    catch(WebException)
                    {
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }));
                thread.Start();
            }
        }

        private Boolean DownloadXml()
        {
            FtpClient client = new FtpClient();
            string webPath = "http://updates.example/autobios/DataBase/Config/LU_LMU.xml";
            string path = strWindir + @"PELRAVEL\Command Center Update\LU_LMU.xml";

            if(client.GetFile(webPath, path))
                return true;
            else
                return false;
        }

        private void CheckAndSetup()
        {
            string filename = strWindir + @"PELRAVEL\Command Center Update\LU_LMU.xml";
            Utility utility = new Utility(filename);
            var acquireAppUtilities = utility.Cast<Utility.ItemInformation>().Where(utl => utl.Name == _appName);

            foreach(var appUtility in acquireAppUtilities)
            {
                Version installedVersion, availableVersion;
                // Uses a parsed comparison when both strings are valid versions, e.g. "1.2.3" <
                // "1.10.0" is true, whereas the culture string fallback would rank "1.10.0" before
                // "1.2.3".
                bool isNewer = Version.TryParse(_version, out installedVersion) && Version.TryParse(appUtility.Version, out availableVersion)
                    ? installedVersion < availableVersion
                    : string.Compare(_version, appUtility.Version) == -1;
                // Only catalogue entries whose version starts with the same character as the
                // installed one are offered.
                if(_version[0] == appUtility.Version[0] && isNewer)
                {
                    if(MessageBox.Show(string.Format("A new Command Center version {0} is now available.\nInstall now?", appUtility.Version), "PELRAVEL Command Center", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        string downloadWebPath = string.Format(@"http://updates.example/autobios/DVD/UTILITY/PELRAVEL/{0}/SUtility.exe", appUtility.WebPath);
                        FtpClient client = new FtpClient();
                        string downloadPath = strWindir + @"PELRAVEL\Command Center Update\SUtility.exe";
                        // A failed installer download ends the whole check, so OnSetup is not
                        // raised and later matching entries are not examined.
                        if(!client.GetFile(downloadWebPath, downloadPath))
                            return;
                        if(OnSetup != null)
                            OnSetup();
                    }
                }
                else
                {
                    try
                    {
                        // When an entry is not offered, a leftover installer in the PELRAVEL
                        // folder is removed; failures to delete it are ignored.
                        if(System.IO.File.Exists(strWindir + @"PELRAVEL\SUtility.exe"))
                            System.IO.File.Delete(strWindir + @"PELRAVEL\SUtility.exe");
                    }
                    catch(Exception)
                    {
                    }
                }
            }
        }
    }
}
