using System;
using System.IO;

namespace Utilities.Device
{
    /// <summary>
    /// The appliance's own files. $QUALETRO_ROOT, when set, is a folder that stands for the root
    /// of the file system, so that a run off the appliance can point them at a test folder.
    /// </summary>
    internal static class DevicePaths
    {
        public static string Map(string absolutePath)
        {
            string root = Environment.GetEnvironmentVariable("QUALETRO_ROOT");
            return string.IsNullOrEmpty(root) ? absolutePath : Path.Combine(root, absolutePath.TrimStart('/'));
        }
    }
}
