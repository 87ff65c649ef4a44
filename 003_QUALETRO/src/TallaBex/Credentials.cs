/*
 * Holds a user name and password as two settable strings, with the naming-style warning suppressed
 * for the class.
 */
using System.Diagnostics.CodeAnalysis;

namespace TallaBex
{
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Required by ServiceStack Framework.")]
    public class Credentials
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
