/*
 * Levels for Log; Null has no case in WriteLogItem, so nothing is written.
 */
namespace PeoplesJukebox.Core.Logging.Enums
{
    public enum LogLevel
    {
        Null,
        Debug,
        Error,
        Fatal,
        Info,
        Warn
    }
}
