using GRPCServices.Common;
using Dravovik.Queue.V1;

namespace GRPCClient.Utilities
{
    /// <summary>
    /// Maps the queue API's error codes to the models' ConnectionErrorCodes.
    /// </summary>
    public static class MapErrorCodes
    {
        public static ConnectionErrorCodes ConvertConnectionErrorCode(QueueErrorCode errorCode)
        {
            switch (errorCode)
            {
                case QueueErrorCode.None:
                    return ConnectionErrorCodes.NoError;
                case QueueErrorCode.InvalidAppliance:
                    return ConnectionErrorCodes.InvalidAppliance;
                case QueueErrorCode.InvalidSession:
                    return ConnectionErrorCodes.InvalidSession;
                default:
                    return ConnectionErrorCodes.ServerError;
            }
        }
    }
}
