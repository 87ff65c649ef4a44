using System;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    /// <summary>
    /// A call into the XMSL / LBoard library failed in a way the caller cannot go on from.
    /// </summary>
    [Serializable]
    public class LowLevelException : Exception
    {
        public LowLevelException(LowLevelReturnCode returnCode, string functionName)
            : base($"{functionName} returned {returnCode}")
        {
            ReturnCode = returnCode;
            FunctionName = functionName;
        }

        public LowLevelReturnCode ReturnCode { get; private set; }

        public string FunctionName { get; private set; }
    }
}
