/*
 * Runs the "Manage logs" maintenance page. It offers "Clear logs" plus one save entry per USB
 * port, and shows a save entry only while storage is present on that port. Saving runs a
 * compression script and then starts an asynchronous file copy of the package onto the stick. The
 * copy reports progress through DownloadProgress and finishes in DownloadCompleted. While the copy
 * runs, isProcessing makes every button return this page unchanged. Clearing runs a cleanup script
 * synchronously and shows the result as a status message.
 */
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    internal class LoggingPage : MenuPage
    {
        private IExternalStorage externalStorage = null;
        /// <summary>
        /// Set just before the asynchronous copy starts and cleared only by DownloadCompleted, so
        /// navigation stays locked for the whole copy.
        /// </summary>
        private bool isProcessing = false;
        /// <summary>
        /// Holds the last percentage drawn on screen and is used to limit redraws to steps of more
        /// than 10 points.
        /// </summary>
        private int progressInPourcentage = 0;

        public LoggingPage(string name, IExternalStorage storage, RefreshScreenDelegate refreshScreenDelegate) :
            base(name, false)
        {
            externalStorage = storage;
            refreshScreen = refreshScreenDelegate;
        }

        public override bool ApplyCurrentOption()
        {
            // Any entry whose name lacks "Clear logs" is treated as a USB save entry, so the entry
            // names set by MenuFactory decide the action.
            if (currentChildNode.Name.Contains("Clear logs"))
                return ClearLogs();
            else
                return SaveLogOnUsb();
        }

        public override MenuPage DownButton()
        {
            if (!isProcessing)
            {
                // Steps forward from the current entry and picks the first available one. If the
                // walk comes back round to the current entry, the selection and the screen stay
                // unchanged.
                for (MenuPage p = (MenuPage)GetNextChild(); p != currentChildNode; p = (MenuPage)GetNextChild())
                {
                    if (IsOptionAvailable(p))
                    {
                        currentChildNode = p;
                        ScreenInformation[1] = currentChildNode.Name;
                        break;
                    }
                }
            }
            return this;
        }

        public override MenuPage UpButton()
        {
            if (!isProcessing)
            {
                // Same search as DownButton, stepping backward through the children.
                for (MenuPage p = (MenuPage)GetPreviousChild(); p != currentChildNode; p = (MenuPage)GetPreviousChild())
                {
                    if (IsOptionAvailable(p))
                    {
                        currentChildNode = p;
                        ScreenInformation[1] = currentChildNode.Name;
                        break;
                    }
                }
            }
            return this;
        }

        public override MenuPage EnterButton()
        {
            // The Enter, Menu, Left and Right buttons are ignored while a copy is running, so the
            // user cannot leave the page before DownloadCompleted reports.
            if (isProcessing)
                return this;
            return base.EnterButton();
        }

        public override MenuPage MenuButton()
        {
            if (isProcessing)
                return this;
            return base.MenuButton();
        }

        public override MenuPage LeftButton()
        {
            if (isProcessing)
                return this;
            return base.LeftButton();
        }

        public override MenuPage RightButton()
        {
            if (isProcessing)
                return this;
            return base.RightButton();
        }

        public override void RefreshInformation()
        {
            // Keeps the current entry while it is still usable. Otherwise, for example after the
            // stick on USB 2 is removed, it moves the selection forward to the next available
            // entry.
            if (IsOptionAvailable(currentChildNode))
                return;
            for (MenuPage p = (MenuPage)GetNextChild(); p != currentChildNode; p = (MenuPage)GetNextChild())
            {
                if (IsOptionAvailable(p))
                {
                    currentChildNode = p;
                    ScreenInformation[1] = currentChildNode.Name;
                    break;
                }
            }
        }

        public override bool ShowCheckBoxOption()
        {
            return showCheckBox;
        }

        private static void DownloadProgress(object sender,
            System.Net.DownloadProgressChangedEventArgs e, LoggingPage page)
        {
            // Progress is only shown when a refresh delegate was supplied.
            if (page.refreshScreen != null)
            {
                page.showCheckBox = false;
                // Redraws only when progress rose by more than 10 points since the last redraw.
                // Starting from 0, an event at 11% shows "Copying... 11%" and stores 11; 20% is
                // skipped and 22% is shown.
                if (e.ProgressPercentage - page.progressInPourcentage > 10)
                {
                    page.ScreenInformation[1] = "Copying... " + e.ProgressPercentage.ToString() + "%";
                    page.refreshScreen();
                    page.progressInPourcentage = e.ProgressPercentage;
                }
            }
        }

        private static void DownloadCompleted(object sender,
            System.ComponentModel.AsyncCompletedEventArgs e, LoggingPage page)
        {
            page.showCheckBox = false;
            // isProcessing is cleared before any status is shown, so the buttons work again
            // whether the copy succeeded or failed.
            page.isProcessing = false;
            if (page.refreshScreen != null)
            {
                if (e.Error == null)
                {
                    // The Unix "sync" command runs synchronously to flush the written file to the
                    // stick before "Copy done" appears.
                    Utilities.Device.DeviceHelper.ExecuteProcess("sync", string.Empty, ProcessStartType.Synchronous);
                    page.DisplayStatusInformation("Copy done");
                }
                else
                    page.DisplayStatusInformation("Failed to save logs");
            }
        }

        private bool IsOptionAvailable(MenuPage page)
        {
            // "Clear logs" is always offered. A USB entry is offered only if the storage cache has
            // a device on its port.
            if (page.Name.Contains("Clear logs") || GetStorageInfoBasedOnMenuEntry(page) != null)
                return true;
            return false;
        }

        private StorageInformation GetStorageInfoBasedOnMenuEntry(MenuPage page)
        {
            foreach (StorageInformation info in externalStorage.GetStorageInfoCache())
            {
                // Maps the entry names to ports by substring: "USB 1" to Bus1Port1 and "USB 2" to
                // Bus1Port2. The first matching cache entry wins.
                if ((info.PortNumber == "Bus1Port1" && page.Name.Contains("USB 1")) ||
                    (info.PortNumber == "Bus1Port2" && page.Name.Contains("USB 2")))
                {
                    return info;
                }
            }
            return null;
        }

        private bool SaveLogOnUsb()
        {
            string commandOut, commandErr;
            // The compression script prints the package file name on standard output. That name is
            // used both to find the local package and to name the copy.
            int returnCode = DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/compress_logs.sh"), "logs", ProcessStartType.BASH, out commandOut, false, out commandErr, true);
            if (returnCode == 0)
            {
                // Removes the trailing newline from the script output so that the name can be
                // joined into paths.
                string logPackageName = commandOut.TrimEnd('\n');
                string localPackagePath = System.IO.Path.Combine(DevicePaths.Map("/tmp/zip/logs"), logPackageName);
                System.IO.FileInfo fInfo = new System.IO.FileInfo(localPackagePath);
                if (fInfo.Exists)
                {
                    var size = fInfo.Length;
                    StorageInformation info = GetStorageInfoBasedOnMenuEntry(currentChildNode);
                    if (info != null)
                    {
                        // WebClient is given a local file URI, so the "download" is a file copy.
                        // DownloadFileAsync returns at once, so true here only means the copy was
                        // started.
                        System.Net.WebClient client = new System.Net.WebClient();
                        client.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(
                            (s, e) => { DownloadProgress(s, e, this); });
                        client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(
                            (s, e) => { DownloadCompleted(s, e, this); });
                        // Progress and the lock are reset before the copy starts, so the first
                        // progress events compare against 0 and the buttons are already blocked.
                        progressInPourcentage = 0;
                        isProcessing = true;
                        // The destination is the mount folder named by the storage Id, under
                        // /media/storage/, with the same package file name.
                        client.DownloadFileAsync(new System.Uri(localPackagePath), DevicePaths.Map("/media/storage/") + info.Id + "/" + logPackageName);
                    }

                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
            return true;
        }

        private bool ClearLogs()
        {
            // Runs synchronously, so the status message and the return value both reflect the
            // script's exit code, with 0 meaning success.
            showCheckBox = false;
            int returnCode = DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/clean_logs.sh"), "delete_all", ProcessStartType.BASH);
            if (returnCode == 0)
                DisplayStatusInformation("Logs removed");
            else
                DisplayStatusInformation("Failed to clear logs");
            return returnCode == 0;
        }
    }
}
