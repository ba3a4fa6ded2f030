namespace Daldevel.Hub.Interoperability.Common
{
    public enum SaveResult
    {
        Error = 0,

        Success = 1,

        OK = Success,

        DataBadFormat = 2,

        Forbidden = 3,
    }
}
