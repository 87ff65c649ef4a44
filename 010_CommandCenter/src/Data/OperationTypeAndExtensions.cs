/*
 * Maps three OperationType values to display text. ADD yields an empty string, and any other value
 * throws NotSupportedException.
 */
using System;

namespace CommandCenter.Data
{
    public static class OperationTypeAndExtensions
    {
        public static string ToFriendlyString(this OperationType operationType)
        {
            switch (operationType)
            {
                case OperationType.DELETE:
                    return "None";
                case OperationType.BONDINGCHANGE:
                    return "Not relevant";
                case OperationType.ADD:
                    return string.Empty;
                default:
                    // Values outside the three handled cases throw rather than fall back to a
                    // default text.
                    throw new NotSupportedException();
            }
        }
    }
}
