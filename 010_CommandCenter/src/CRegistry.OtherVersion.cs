/*
 * Reads string and DWORD values from the registry and serialises every read with a static lock
 * plus the shared LockRead.Class_Registry flag, which is set for the length of a read and cleared
 * afterwards. The first CRegistry instance starts a background watchdog thread that samples the
 * flag every 250 ms. When the flag stays set for more than 12 samples in a row, the watchdog logs
 * an error and clears it. A reader that finds the flag set waits in 1 ms steps while still holding
 * the lock. Missing values yield the caller's default.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Threading;

namespace CommandCenter
{
    public class CRegistry
    {
        public enum HKEY { HKEY_LOCAL_MACHINE, HKEY_CURRENT_USER};

        /// <summary>
        /// Shared by both readers and touched only while oRegLock is held. Without the lock, one
        /// read could overwrite the key another read is using.
        /// </summary>
        private static RegistryKey pRegKey = null;

        private static readonly Object oRegLock = new Object();

        /// <summary>
        /// Starts at 0 and is swapped to 1 exactly once by Interlocked.CompareExchange, so only one
        /// watchdog thread is started even if instances are built at the same time.
        /// </summary>
        private static int nCheckStarted = 0;

        public CRegistry()
        {
            // Starts each instance with the flag cleared; the watchdog thread is started only once.
            LockRead.Class_Registry = false;

            if (Interlocked.CompareExchange(ref nCheckStarted, 1, 0) == 0)
            {
                Thread CheckThread = new Thread(new ThreadStart(CheckLock));
                CheckThread.IsBackground = true;
                CheckThread.Start();
            }
        }

        /// <summary>
        /// Counts consecutive 250 ms samples that find the flag set, and any cleared sample
        /// restarts the count at zero. The 13th set sample in a row, a little over 3 seconds,
        /// triggers the reset. The loop never ends, but as a background thread it does not keep the
        /// process alive.
        /// </summary>
        private void CheckLock()
        {
            int nSecondCount = 0;
            while (true)
            {
                if (LockRead.Class_Registry == true)
                    nSecondCount++;
                else
                    nSecondCount = 0;
                //Second Count > 12
                //Lock Error , Unlock Registry
                if (nSecondCount > 12)
                {
                    //Write Error Log
                    Class_LogMessage.WriteLog("LockRead.Class_Registry error", false);
                    LockRead.Class_Registry = false;
                    nSecondCount = 0;
                }
                // Joining the current thread with a timeout simply waits 250 ms, because a thread
                // cannot finish while it is joining itself.
                Thread.CurrentThread.Join(250);
            }
        }

        /// <summary>
        /// Returns the value cast to String, or strDefault when the value name is absent. It
        /// returns "N/A" when the subkey cannot be opened or when the read or the cast throws; for
        /// example, a DWORD value fails the cast, is logged, and gives "N/A". bIS64 selects the
        /// 64-bit registry view; otherwise the process default view is used.
        /// </summary>
        internal static String GetRegString(String strKeyName, String strValueName, String strDefault = "", RegistryHive hBaseKey = RegistryHive.LocalMachine , bool bIS64 = false)
        {
            Object oValue = null;
            lock (oRegLock)
            while (true)
            {
                if (LockRead.Class_Registry == false)
                {
                    // Check and set of the flag are two separate steps, both under oRegLock, so
                    // two readers here cannot pass together; the watchdog may still clear it
                    // while a read is running.
                    LockRead.Class_Registry = true;

                    oValue = null;

                    pRegKey = RegistryKey.OpenBaseKey(hBaseKey, (bIS64?RegistryView.Registry64 : RegistryView.Default));
                    // pRegKey is replaced by its subkey. OpenSubKey gives null when the path does
                    // not exist, and that case is handled below.
                    pRegKey = pRegKey.OpenSubKey(strKeyName);

                    if (pRegKey != null)
                    {
                        try
                        {
                            oValue = pRegKey.GetValue(strValueName);
                            if (oValue != null)
                            {
                                strDefault = (String)oValue;
                            }

                            pRegKey.Close();
                        }
                        catch (Exception e)
                        {
                            strDefault = "N/A";
                            Class_LogMessage.WriteLog(String.Format("GetRegString {0} Fail : {1}", strValueName, e.ToString()), true);
                        }

                    }
                    else
                        strDefault = "N/A";

                    // Cleared before returning so that the next reader waiting on the flag can go
                    // ahead.
                    LockRead.Class_Registry = false;

                    return strDefault;
                }
                else
                {
                    // Waits 1 ms and checks again. oRegLock stays held meanwhile, so other readers
                    // queue on the lock until the flag is cleared by its owner or by the watchdog.
                    Thread.CurrentThread.Join(1);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as GetRegString but unboxes the value to Int32. On a missing key,
        /// a missing value or a failed read it returns dwDefault unchanged instead of "N/A".
        /// </summary>
        internal static Int32 GetRegDWORD(String strKeyName, String strValueName, Int32 dwDefault = 0x0, RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            Object oValue = null;
            lock (oRegLock)
            while (true)
            {
                if (LockRead.Class_Registry == false)
                {
                    LockRead.Class_Registry = true;

                    oValue = null;

                    pRegKey = RegistryKey.OpenBaseKey(hBaseKey, (bIS64 ? RegistryView.Registry64 : RegistryView.Default));
                    pRegKey = pRegKey.OpenSubKey(strKeyName);

                    if (pRegKey != null)
                    {
                        try
                        {
                            oValue = pRegKey.GetValue(strValueName);
                            // Unboxing needs a boxed Int32. A string value, or a 64-bit value
                            // boxed as Int64, throws here and is caught and logged, so dwDefault
                            // is returned.
                            if (oValue != null)
                                dwDefault = (Int32)oValue;
                            pRegKey.Close();
                        }
                        catch (Exception e)
                        {
                            Class_LogMessage.WriteLog(String.Format("GetRegDWORD {0} Fail : {1}", strValueName, e.ToString()), true);
                        }
                    }

                    LockRead.Class_Registry = false;
                    return dwDefault;
                }
                else
                {
                    Thread.CurrentThread.Join(1);
                }
            }
        }
    }
}
