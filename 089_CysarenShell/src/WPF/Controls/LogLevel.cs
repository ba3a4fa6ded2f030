/*
 * Logging levels numbered 0 to 5, from debug messages up to rethrowing exceptions.
 */
namespace Cysaren.Shell.WPF.Controls
{
    internal enum LogLevel : int
    {
        Debug = 0,
        Info = 1,
        Error = 2,
        ShowRealExceptions = 3,
        ShowExceptions = 4,
        RethrowExceptions = 5
    }
}
