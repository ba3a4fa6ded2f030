namespace GRPCServices.Common
{
    /// <summary>
    /// The error a queue notification or a submission reply carries.
    /// </summary>
    public enum ConnectionErrorCodes
    {
        NoError,
        InvalidAppliance,
        InvalidSession,
        ServerError
    }
}
