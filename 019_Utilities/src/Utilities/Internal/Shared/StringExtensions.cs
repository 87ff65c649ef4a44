/*
 * Inserts a space before every uppercase letter except the first character, so runs of capitals
 * split as well: HTTPServer becomes H T T P Server.
 */
using System;
using System.Text.RegularExpressions;

namespace Utilities.Internal.Shared
{
    internal static class StringExtensions
    {
        public static string SplitOnCamelCase(this string input)
        {
            //Can convert 'RecordingProcessingController' to 'Recording Processing Controller'
            return Regex.Replace(input, "(?!^)([A-Z])", " $1");
        }
    }
}
