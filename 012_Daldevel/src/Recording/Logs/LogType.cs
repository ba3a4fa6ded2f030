/*
 * Levels that Log compares by number, where a higher level admits more messages.
 */
namespace Daldevel.Recording.Logs
{
    public enum LogType
    {
        Off = 0,

        Error = 1,

        Debug = 2,

        Info = 4,

        All = 8
    }
}
