/*
 * Logging levels: Off is zero and each other level is a distinct power of two.
 */
using Microsoft.Extensions.Logging;

namespace Daldevel.Recording.Logs
{
    public enum LogType
    {
        Off   = 0,
        Error = 1,
        Debug = 2,
        Info  = 4,
        All   = 8
    }
}
