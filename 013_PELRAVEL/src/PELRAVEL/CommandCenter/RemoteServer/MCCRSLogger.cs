using System;
using System.Text;
using System.IO;

namespace PELRAVEL.CommandCenter.RemoteServer
{
    class MCCRSLogger
    {
        private static string CurrentWorkPath = AppDomain.CurrentDomain.BaseDirectory;
        private static string Log_FileName = "VELDEMEX.log";
        private static string Log_FilePath = CurrentWorkPath + Log_FileName;
        private static int Log_MaxSize = 1024 * 1024 * 2;
        public static void LogMessage(string In_LogContent)
        {
            // All failures are swallowed so logging never throws to the caller.
            try
            {
                FileInfo File = new FileInfo(Log_FilePath);
                // Past 2 MB (2,097,152 bytes) the file is deleted, so logging restarts empty
                // instead of rotating.
                if (File.Exists && File.Length > Log_MaxSize)
                    File.Delete();

                using (StreamWriter LogFile = new StreamWriter(Log_FilePath, true, Encoding.UTF8))
                {
                    LogFile.WriteLine(string.Format("{0}      {1}", DateTime.Now.ToLocalTime().ToString(), In_LogContent));
                    LogFile.Flush();
                }
            }
            catch
            { }
        }
    }
}
