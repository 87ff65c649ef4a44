using System;
using Microsoft.Win32;
namespace CommandCenter.Class
{
    class CRegistry
    {
        /// <summary>
        /// Holds the key opened by the most recent call of either method; each call replaces it.
        /// </summary>
        private RegistryKey pRegKey = null;
        public enum HKEY : int { HKEY_LOCAL_MACHINE, HKEY_CURRENT_USER }

        public string GetRegString(string strKeyName, string strValueName, string strDefault="", HKEY hBaseKey = HKEY.HKEY_LOCAL_MACHINE)
        {
            pRegKey = (hBaseKey == HKEY.HKEY_CURRENT_USER ? Registry.CurrentUser : Registry.LocalMachine).OpenSubKey(strKeyName);
            if (pRegKey != null)
            {
                // A missing value gives null and keeps the default, while a value of a non-string
                // type makes this cast throw.
                string strValue = (string)pRegKey.GetValue(strValueName);
                if (strValue != null)
                {
                    strDefault = strValue;
                    // Cuts the text at the first null character, so "abc\0def" becomes "abc".
                    if (strDefault.IndexOf("\0") > -1) strDefault = strDefault.Substring(0, strDefault.IndexOf("\0"));
                }
            }
            return strDefault;
        }
        public uint GetRegDWORD(string strKeyName, string strValueName, uint dwDefault = 0, HKEY hBaseKey = HKEY.HKEY_LOCAL_MACHINE)
        {
            pRegKey = (hBaseKey == HKEY.HKEY_CURRENT_USER ? Registry.CurrentUser : Registry.LocalMachine).OpenSubKey(strKeyName);
            if (pRegKey != null)
            {
                object objValue = pRegKey.GetValue(strValueName);
                // Only values boxed as int are read; any other type, or a missing value, leaves
                // the default.
                if (objValue is int)
                {
                    // Reinterprets the bits without overflow checking, so -1 becomes 4294967295.
                    dwDefault = unchecked((uint)(int)objValue);
                }
            }
            return dwDefault;
        }
    }
}
