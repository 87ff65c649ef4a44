/*
 * Reads single string or DWORD values from the Windows registry under a chosen hive, in either the
 * default or the 64-bit view. Both readers reassign one static key field, so each holds the
 * LockRead.Class_Registry lock across its whole open, read and close sequence. On failure the
 * string reader returns "N/A" while the DWORD reader returns the caller's default, and errors are
 * logged rather than thrown.
 */
using System;
using Microsoft.Win32;

namespace CommandCenter
{

    public class CRegistry : IDisposable
    {
        /// <summary>
        /// Numbered separately from RegistryHive, which is the type both readers take for the hive.
        /// </summary>
        public enum HKEY
        {
            HKEY_LOCAL_MACHINE = 0,
            HKEY_CURRENT_USER = 1,
        }

        /// <summary>
        /// Reassigned by every call of either reader, which is why all access to it sits inside the
        /// shared lock.
        /// </summary>
        static Microsoft.Win32.RegistryKey pRegKey = null;

        private bool isDisposed = false;
        public CRegistry()
        {
        }

        ~CRegistry()
        {
            Dispose(false);
        }

        internal static string GetRegString(string strKeyName, string strValueName, string strDefault = "", RegistryHive hBaseKey = Microsoft.Win32.RegistryHive.LocalMachine, bool bIS64 = false)
        {

            lock (LockRead.Class_Registry)
            {
                object objValue;
                // When bIS64 is false the Default view matches the running process, so a 32-bit
                // process reads the 32-bit view.
                pRegKey = RegistryKey.OpenBaseKey(hBaseKey, bIS64 ? RegistryView.Registry64 : RegistryView.Default);
                pRegKey = pRegKey.OpenSubKey(strKeyName);
                if (pRegKey != null)
                {
                    try
                    {
                        objValue = pRegKey.GetValue(strValueName);
                        // A missing value name gives null and returns strDefault unchanged. A
                        // non-string value, such as a DWORD, makes the cast throw and ends as
                        // "N/A".
                        if (objValue != null)
                            strDefault = (string)objValue;
                        pRegKey.Close();

                    }
                    catch (Exception e)
                    {
                        strDefault = "N/A";
                        Class_LogMessage.WriteLog(string.Format("Get Regedit String {0} Fail : {1}", strValueName, e.ToString()), true);
                    }
                }
                else
                    strDefault = "N/A";
                return strDefault;
            }
        }

        internal static int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0, RegistryHive hBaseKey = Microsoft.Win32.RegistryHive.LocalMachine, bool bIS64 = false)
        {

            lock (LockRead.Class_Registry)
            {
                object objValue;
                pRegKey = RegistryKey.OpenBaseKey(hBaseKey, bIS64 ? RegistryView.Registry64 : RegistryView.Default);
                // A missing subkey leaves pRegKey null and returns dwDefault, not "N/A" as the
                // string reader does.
                pRegKey = pRegKey.OpenSubKey(strKeyName);
                if (pRegKey != null)
                {
                    try
                    {
                        objValue = pRegKey.GetValue(strValueName);
                        if (objValue != null)
                            dwDefault = (int)objValue;
                        pRegKey.Close();
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(string.Format("Get Regedit DWORD {0} Fail : {1}", strValueName, e.ToString()), true);
                    }
                }
                return dwDefault;
            }
        }

        protected virtual void Dispose(bool Diposing)
        {
            if (!isDisposed)
            {
                if (Diposing)
                {

                }
                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
