using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CommandCenter.Class
{
    /// <summary>
    /// Reads and writes one INI file through the Windows profile API. The service wrappers put
    /// their request parameters here before signalling a service.
    /// </summary>
    public class Class_INI : IDisposable
    {
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public Class_INI(string INIPath)
        {
            path = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// <summary>
        /// The profile API opens and closes the file on every call, so nothing stays open; the
        /// object only forgets its path.
        /// </summary>
        public void Dispose()
        {
            path = null;
        }

        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(Section, Key, "", temp, 1024, this.path);
            return temp.ToString();
        }
    }
}
