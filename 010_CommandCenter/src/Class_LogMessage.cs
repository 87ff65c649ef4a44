/*
 * Appends timestamped lines to a fixed log file under C:\PELRAVEL\CommandCenter_Log. It also
 * offers two small helpers: a test for whether a file is held open elsewhere, and a hex-text
 * parser.
 */
using System;
using System.Text;
using System.IO;

namespace CommandCenter
{
    public class Class_LogMessage
    {
        /// <summary>
        /// WriteLog overwrites this with DateTime.Now on every call, so its initial value is never
        /// printed.
        /// </summary>
        static DateTime GetNowDateTimeDetail = new DateTime(1, 1, 1, 1, 1, 1, 1);

        /// <summary>
        /// The folders are created outside the try, so a failure there throws; any failure opening
        /// or writing the file is swallowed. bfail surrounds the entry with blank lines. "hh" is a
        /// 12-hour clock with no AM/PM marker, so 01:05 and 13:05 print alike.
        /// </summary>
        internal static void WriteLog(string slog, Boolean bfail=false) 
        {
            if (!Directory.Exists(@"C:\PELRAVEL"))
            {
                Directory.CreateDirectory(@"C:\PELRAVEL");
                Directory.CreateDirectory(@"C:\PELRAVEL\CommandCenter_Log");
            }
            if (!Directory.Exists(@"C:\PELRAVEL\CommandCenter_Log"))
            {
                Directory.CreateDirectory(@"C:\PELRAVEL\CommandCenter_Log");
            }
            try
            {
                GetNowDateTimeDetail = DateTime.Now;
                using (StreamWriter w = new StreamWriter(@"C:\PELRAVEL\CommandCenter_Log\CommandCenterLog.log", true))
                {
                    if(bfail)
                    {
                        w.WriteLine("");
                        w.WriteLine(GetNowDateTimeDetail.ToString("yyyy-MM-dd hh:mm:ss.fff") + "        " + slog);
                        w.WriteLine("");
                    }
                    else
                        w.WriteLine(GetNowDateTimeDetail.ToString("yyyy-MM-dd hh:mm:ss.fff") + "        " + slog);

                    w.Close();
                }
            }
            catch (Exception)
            {
                                
            }

            
        }

        /// <summary>
        /// True while another process holds the file open (it cannot be opened for exclusive
        /// reading); false when it can, or when it does not exist.
        /// </summary>
        internal static bool IsFileLocked(string sPath)
        {
            try
            {
                // DirectoryNotFoundException is an IOException, so a missing folder reports true;
                // UnauthorizedAccessException is not caught and reaches the caller.
                using (FileStream stream = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses hex text into a whole number, e.g. "1A" gives 1*16 + 10 = 26; letters past F and
        /// non-hex characters give wrong digits rather than an error.
        /// </summary>
        internal static int StringToInt(string String2)
        {
            String2 = String2.ToUpper();
            int i = 0;
            double itemp = 0;
            Byte[] ascbyte = System.Text.Encoding.ASCII.GetBytes(String2);

            // Walks from the last character, weighting each by 16 to the power of its distance
            // from the right end; letters subtract 0x37 so 'A' becomes 10. "FF" gives 15*16 + 15 =
            // 255, and an empty string gives 0.
            for (i = (ascbyte.Length - 1); i >= 0; i--)
            {
                if (ascbyte[i] > 0x40)
                {
                    itemp = itemp + ((ascbyte[i] - 0x37) * Math.Pow(16, ascbyte.Length - 1 - i));
                }
                else
                {
                    itemp = itemp + ((ascbyte[i] - 0x30) * Math.Pow(16, ascbyte.Length - 1 - i));
                }
            }

            return (int)itemp;
        }

    }//end class

}
