using System;

namespace Utilities.Device
{
    /// <summary>
    /// An external program that a device setting runs failed.
    /// </summary>
    [Serializable]
    public class ExternalProcessException : Exception
    {
        public ExternalProcessException(string message)
            : base(message)
        {
        }

        public ExternalProcessException(string command, string arguments, int exitCode, string errorOutput)
            : base($"\"{command} {arguments}\" failed with exit code {exitCode}: {errorOutput}")
        {
            ExitCode = exitCode;
        }

        public int ExitCode { get; }
    }
}
