/*
 * Logging severity levels from All through Fatal to Off, with Unknown first at 0.
 */
namespace QUALETRO.Types
{
    public enum LogLevel
    {
        Unknown,
        All,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        Off
    }
}
