namespace Utilities.Device
{
    /// <summary>
    /// Network share paths: "\\host\share\folder" (Windows) and "//host/share/folder" (Samba).
    /// </summary>
    public static class UncPathHelper
    {
        public static string ConvertWindowsFormatToSambaFormat(string path)
        {
            return path?.Replace('\\', '/');
        }

        /// <summary>
        /// Splits "//host/share/folder" into "host" and "share/folder".
        /// </summary>
        public static void Extract(string sambaPath, out string host, out string sharePath)
        {
            string path = ConvertWindowsFormatToSambaFormat(sambaPath ?? string.Empty).TrimStart('/');
            int separator = path.IndexOf('/');
            host = separator < 0 ? path : path.Substring(0, separator);
            sharePath = separator < 0 ? string.Empty : path.Substring(separator + 1);
        }
    }
}
