/*
 * Reads whether the board reports HDCP as enabled and as supported, and switches HDCP by rewriting
 * the module options line in a modprobe configuration file. The constructor queries the native
 * board information once; the IsHDCPEnabled setter only rewrites the file and leaves the cached
 * flag alone, so the getter keeps returning the constructor's reading.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace QUALETRO.Device.Utils
{
    public class SV2DeviceHDCPHelper
    {
        private const string ConfigFilename = "/etc/modprobe.d/qualetro.conf";
        private static readonly Regex ConfigFilePattern = new Regex(@"^\s*options\s*qualetro\s*", RegexOptions.Compiled);
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IntPtr deviceHandle;
        private bool isHDCPEnabled;
        private bool isHDCPCapable;

        public SV2DeviceHDCPHelper(IntPtr deviceHandle)
        {
            this.deviceHandle = deviceHandle;
            // uiSize must hold the structure's own size before the native call; a return of 0 is
            // the only value treated as success, and any other leaves both flags false.
            var boardInfo = new NativeMethods.LBoard_Info { uiSize = (uint)Marshal.SizeOf<NativeMethods.LBoard_Info>() };
            if (0 == (int)NativeMethods.LBoard_GetBoardInformation(this.deviceHandle, ref boardInfo))
            {
                Log.Debug($"LBoard_GetBoardInformation({this.deviceHandle}) -> {boardInfo.szProductName}, {boardInfo.boardInfoFlags} ({(uint)boardInfo.boardInfoFlags}), PINs: {(DateTime)boardInfo.oPInSReleaseDate}");

                isHDCPEnabled = boardInfo.boardInfoFlags.HasFlag(NativeMethods.LBoardInfoFlags.bIsHdcpEnabled);
                isHDCPCapable = boardInfo.boardInfoFlags.HasFlag(NativeMethods.LBoardInfoFlags.bIsHdcpCapable);
            }
        }

        public bool IsHDCPEnabled { get { return isHDCPEnabled; } set { ActivateHDCP(value); } }
        public bool IsHDCPCapable { get { return isHDCPCapable; } }

        private void ActivateHDCP(bool activate)
        {
            // OpenOrCreate means a missing file is created empty, which yields no lines and a new
            // options line holding only the HDCP keys.
            using (var file = System.IO.File.Open(ConfigFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
            {
                file.Position = 0;
                var content = new byte[file.Length];
                var bytesRead = file.Read(content, 0, content.Length);
                // Splitting on both \n and \r with RemoveEmptyEntries handles either line ending,
                // but it also drops blank lines from the rewritten file.
                var lines = System.Text.Encoding.Default.GetString(content, 0, bytesRead).Split(new[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
                var linesToKeep = new List<string>();
                IDictionary<string, string> configOptions = null;

                foreach (var line in lines)
                {
                    var match = ConfigFilePattern.Match(line);
                    if (match.Success)
                    {
                        // Each token splits at '=': the key is the text before the first '=' and
                        // the value the text after the last, so a token with no '=' maps to
                        // itself; a repeated key makes ToDictionary throw, and when several lines
                        // match, all are removed and only the last one's options are kept.
                        configOptions = line.Substring(match.Length).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).ToDictionary(p => p.Split('=').First(), p => p.Split('=').Last());
                    }
                    else
                    {
                        linesToKeep.Add(line);
                    }
                }

                if (configOptions == null)
                {
                    configOptions = new Dictionary<string, string>();
                }

                configOptions["enable_hdcp"] = activate ? "1" : "0";

                if (activate)
                {
                    // For example, "options qualetro a=1" becomes "options qualetro a=1 enable_hdcp=1
                    // force_hdcp_output_mask=15".
                    configOptions["force_hdcp_output_mask"] = "15";
                }
                else
                {
                    // Turning HDCP off turns "options qualetro a=1 enable_hdcp=1
                    // force_hdcp_output_mask=15" into "options qualetro a=1 enable_hdcp=0".
                    configOptions.Remove("force_hdcp_output_mask");
                }

                var configParameters = string.Join(" ", configOptions.Select(kvp => kvp.Key + "=" + kvp.Value));
                var newLine = "options qualetro " + configParameters;

                // The rebuilt options line always goes at the end, and the empty entry makes the
                // joined text end with a newline.
                linesToKeep.Add(newLine);
                linesToKeep.Add(string.Empty);

                var newContent = string.Join(Environment.NewLine, linesToKeep);
                var newBytes = System.Text.Encoding.Default.GetBytes(newContent);

                file.Position = 0;
                file.Write(newBytes, 0, newBytes.Length);
                // Truncating at the write position removes leftover bytes when the new content is
                // shorter than the old.
                file.SetLength(file.Position);
            }
        }
    }
}
