/*
 * Downloads a remote resource to a local file through a WebClient, either synchronously with
 * GetFile or asynchronously with DownloadFile. GetFile prepares a fixed update folder under the
 * system drive before copying, and reports success as a Boolean rather than throwing. Credentials
 * given to a constructor are attached to the shared WebClient and apply to every later request
 * made through this instance.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace VersionApp
{
    public class FtpClient
    {
        readonly Stopwatch sw = new Stopwatch();
        private WebClient _request;
        private string spath = string.Empty;
        private string strWindir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows).Replace("WINDOWS", "");

        public FtpClient()
        {
            _request = new WebClient();
        }

        public FtpClient(string userName, string password)
        {
            _request = new WebClient();
            _request.Credentials = new NetworkCredential(userName, password);
        }

        public FtpClient(NetworkCredential credential)
        {
            _request = new WebClient();
            _request.Credentials = credential;
        }

        /// <summary>
        /// Returns true only after the whole response has been copied; any error while preparing
        /// the folder or target file, or during the copy, yields false.
        /// </summary>
        public Boolean GetFile(string address, string path)
        {
            try
            {
                //Create directory
                if(!Directory.Exists(strWindir + "PELRAVEL\\Command Center Update"))
                {
                    Directory.CreateDirectory(strWindir + "PELRAVEL\\Command Center Update");
                }
                //Delete file if it exists
                if(File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch(Exception)
            {
                return false;
            }

            try
            {
                using(Stream stream = _request.OpenRead(address))
                using(Stream writer = File.Create(path))
                {
                    // Copies in 1 MiB chunks until Read returns 0 at the end of the stream.
                    byte[] buffer = new byte[1048576];
                    int read;
                    while((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        writer.Write(buffer, 0, read);
                    }
                }
            }
            catch(Exception)
            {
                try
                {
                    // After a failed copy the update folder is removed; Directory.Delete without
                    // recursion succeeds only on an empty folder, and false is returned either
                    // way.
                    Directory.Delete(strWindir + "PELRAVEL\\Command Center Update");
                }
                catch(Exception)
                {
                    return false;
                }
                return false;
            } 
            return true;
        }

        public void DownloadFile(string urlAddress, string location)
        {
            _request.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
            _request.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
            try
            {
                Uri URL;
                
                if(!urlAddress.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    URL = new Uri("http://" + urlAddress);
                else
                    URL = new Uri(urlAddress);
       
                sw.Start();
                // Returns at once and reports completion through the Completed handler, so only
                // errors raised while starting reach the catch below.
                _request.DownloadFileAsync(URL, location);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // Resets the stopwatch started in DownloadFile so the next download times from zero.
            sw.Reset();
        }
    }
}
